-- STAND-IN for the suite's sign-in and user administration, which are not part of this project:
-- it creates one live block (a signed-in session) LB-DEMO for the logon id DEMO, with every
-- right of that user on screen UID02811B. Apply it to the database by hand:
--   sqlite3 web/App_Data/UID02811B.db < db/signin-standin.sql
INSERT OR REPLACE INTO ZZLIVEBLOCK (LIVE_BLOCK, LOGON_ID, LOGON_LANG) VALUES ('LB-DEMO', 'DEMO', 'en');
INSERT OR REPLACE INTO ZZDOCRIGHT (UID_CODE, LOGON_ID, RIGHT_CODE) VALUES
	('UID02811B', 'DEMO', 'ACCESS'),
	('UID02811B', 'DEMO', 'ADDNEW'),
	('UID02811B', 'DEMO', 'UPDATE'),
	('UID02811B', 'DEMO', 'DELETE'),
	('UID02811B', 'DEMO', 'SECURITY_CODE');
