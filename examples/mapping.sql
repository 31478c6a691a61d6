-- The mapping from schema A (company.sql) to schema B (registry.sql).
MAPPING ASSERTION staff (SELECT e.eid, e.name FROM Emp e) SUBSET OF (SELECT p.pid, p.pname FROM Person p)
MAPPING ASSERTION units (SELECT d.id FROM Dept d) EQUAL TO (SELECT u.uid FROM Unit u WHERE u.kind = 'dept')
MAPPING ASSERTION founders (SELECT e.eid FROM Emp e WHERE e.salary > 100000) SUPERSET OF (SELECT p.pid FROM Person p WHERE p.pname = 'founder')
