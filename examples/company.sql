-- Schema A of the example: a company's staff.
CREATE TABLE Dept (
	id INTEGER PRIMARY KEY,
	name CHAR(30) NOT NULL );
CREATE TABLE Emp (
	eid INTEGER PRIMARY KEY,
	name CHAR(40) NOT NULL,
	salary REAL CHECK (salary > 0),
	dept INTEGER REFERENCES Dept (id) );
