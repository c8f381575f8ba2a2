-- Run once in each database before its schema: what SQL Server does by itself and the SQL
-- Server stand-in (stubs/SqlClient.cs) leaves to PostgreSQL.
-- + joins strings.
create function dt_concat(text, text) returns text language sql immutable as 'select $1 || $2';
create operator + (leftarg = text, rightarg = text, function = dt_concat);
-- bit columns (boolean here) are compared and set with 0 and 1.
create function dt_booleq(boolean, integer) returns boolean language sql immutable as 'select $1 = ($2 <> 0)';
create function dt_boolne(boolean, integer) returns boolean language sql immutable as 'select $1 <> ($2 <> 0)';
create operator = (leftarg = boolean, rightarg = integer, function = dt_booleq, negator = <>);
create operator <> (leftarg = boolean, rightarg = integer, function = dt_boolne, negator = =);
update pg_cast set castcontext = 'a' where castsource = 'integer'::regtype and casttarget = 'boolean'::regtype;
