-- Assertions on the example schema company (company.sql).
CREATE ASSERTION salaryNotNegative CHECK (NOT EXISTS (
	SELECT * FROM emp e WHERE e.salary < 0));

CREATE ASSERTION projectInStaffDept CHECK (NOT EXISTS (
	SELECT * FROM proj p INNER JOIN emp e ON p.emp = e.id
	WHERE NOT EXISTS (SELECT * FROM dept d WHERE d.id = e.dept AND d.id = p.dept)));

CREATE ASSERTION budgetBounds CHECK (NOT EXISTS (
	SELECT * FROM dept d WHERE d.budget < 1000 OR d.budget > 1000000));
