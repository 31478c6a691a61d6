-- Schema B of the example: a registry of people and units.
CREATE TABLE Person (
	pid INTEGER PRIMARY KEY,
	pname CHAR(40) );
CREATE TABLE Unit (
	uid INTEGER PRIMARY KEY,
	kind CHAR(10) );
