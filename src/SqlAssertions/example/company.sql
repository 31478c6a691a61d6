-- The example schema for SqlAssertions: company.
DROP SCHEMA IF EXISTS company CASCADE;
CREATE SCHEMA company;
CREATE TABLE company.dept (id integer PRIMARY KEY, name varchar(30), budget real);
CREATE TABLE company.emp (id integer PRIMARY KEY, name varchar(40), salary real, dept integer);
CREATE TABLE company.proj (pid integer PRIMARY KEY, emp integer, dept integer);
