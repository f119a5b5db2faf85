-- sm_md.mdb: the school calendar's weeks per term and the events.
CREATE TABLE ypone (pw INTEGER, pd TEXT, pm TEXT);
CREATE TABLE yptwo (pw INTEGER, pd TEXT, pm TEXT);
CREATE TABLE basesmmd (abase TEXT, baseno INTEGER);
CREATE TABLE huhangsa (huno INTEGER, huweek TEXT, shmd TEXT, yuil TEXT, nayoung TEXT, huha TEXT,
  y1 TEXT, y2 TEXT, y3 TEXT, y4 TEXT, y5 TEXT, y6 TEXT);
-- baseno: the first event number (huno) of term 2.
INSERT INTO basesmmd VALUES ('4', 1000);
