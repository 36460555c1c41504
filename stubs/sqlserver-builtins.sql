-- Stand-in for SQL Server's built-ins that the given SQL calls, run after the schema is created.
create function dbo.isnull(anycompatible, anycompatible) returns anycompatible language sql immutable as 'select coalesce($1,$2)';
