-- Stand-in for SQL Server's catalog views that SqlServerSchemaLoader reads (sys.schemas,
-- sys.tables, sys.columns, with the columns its queries use), as plain views over PostgreSQL's
-- own catalog.
CREATE SCHEMA IF NOT EXISTS sys;

CREATE OR REPLACE VIEW sys.schemas AS
	SELECT nspname::text AS name, oid::int AS schema_id
	FROM pg_catalog.pg_namespace;

CREATE OR REPLACE VIEW sys.tables AS
	SELECT relname::text AS name, oid::int AS object_id, relnamespace::int AS schema_id
	FROM pg_catalog.pg_class
	WHERE relkind IN ('r', 'p');

CREATE OR REPLACE VIEW sys.columns AS
	SELECT attname::text AS name, attrelid::int AS object_id, attnum::int AS column_id
	FROM pg_catalog.pg_attribute
	WHERE attnum > 0 AND NOT attisdropped;
