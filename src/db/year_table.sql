-- year_table.mdb: the timetable, one row a period.
CREATE TABLE time_table (u1 TEXT, st2 INTEGER);
CREATE TABLE year_table (ano INTEGER, aweekt TEXT, achasi TEXT, ailsu TEXT, asubj TEXT);
-- st2: the first row (ano) of term 2.
INSERT INTO time_table VALUES ('2', 1000);
