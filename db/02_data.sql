-- The rows screen UID02212L needs, a demo user and a little demo data.
INSERT INTO ZZSQL VALUES
	('QID02212L', 'PNSIGNM.PN_WCZ_CODE, PNSIGNM.PN_SIGN_CODE, PNSIGNM.PN_NET_CODE, PNSIGNM.PN_P_CODE, PNSIGNM.PN_CONTEXT, PNSIGNM.PN_ENTER_DATE, PNSIGNM.PN_LEAVE_DATE, PNSIGNM.PN_CANCELLED_DATE, PNSIGNM.PN_SIGN_STATUS',
		'PNSIGNM', 'PNSIGNM.PN_WCZ_CODE, PNSIGNM.PN_SIGN_CODE'),
	('UGET0175A', 'PNNCDTM.PN_NET_CODE, PNNCDTM.PN_NET_NAME01', 'PNNCDTM', 'PNNCDTM.PN_NET_CODE');

INSERT INTO ZZCAPTION VALUES
	('UID02212L', 'lbl_ZZLOOKUP_ANY_COLUMN', 'Any column'),
	('UID02212L', 'lbl_PN_NET_CODE', 'Net code'),
	('UID02212L', 'lbl_PN_NET_NAME01', 'Net name'),
	('UID02212L', 'lbl_PN_WCZ_CODE', 'Zone'),
	('UID02212L', 'lbl_PN_P_CODE', 'Person code'),
	('UID02212L', 'lbl_PN_CONTEXT', 'Context'),
	('UID02212L', 'lbl_PN_ENTER_DATE', 'Enter date'),
	('UID02212L', 'lbl_PN_LEAVE_DATE', 'Leave date'),
	('UID02212L', 'lbl_PN_CANCELLED_DATE', 'Cancelled date'),
	('UID02212L', 'lbl_PN_SIGN_CODE', 'Sign code'),
	('UID02212L', 'lbl_PN_SIGN_STATUS', 'Sign status'),
	('UID02212L', 'lbl_USECURITY_CODE1', 'Security code 1'),
	('UID02212L', 'lbl_USECURITY_CODE2', 'Security code 2'),
	('UID02212L', 'lbl_USECURITY_CODE3', 'Security code 3'),
	('UID02212L', 'lbl_USECURITY_CODE4', 'Security code 4'),
	('UID02212L', 'lbl_USECURITY_CODE5', 'Security code 5'),
	('UID02212L', 'lbl_USECURITY_CODE6', 'Security code 6'),
	('UID02212L', 'lbl_USECURITY_RIGHT', 'Security right'),
	('UID02212L', 'lbl_USTAGE_CODE', 'Stage'),
	('UID02212L', 'lbl_UZADD_DATE', 'Added on'),
	('UID02212L', 'lbl_UZADD_USER', 'Added by'),
	('UID02212L', 'lbl_UZCHG_DATE', 'Changed on'),
	('UID02212L', 'lbl_UZCHG_USER', 'Changed by'),
	('UID02212L', 'lbl_UXDIR_CODE', 'Directory'),
	('UID02212L', 'lbl_XUID_CODE', 'Screen'),
	('UID02212L', 'lbl_CDF_REMARK', 'Remark'),
	('', 'lbl_Date_Column_Title', 'yyyy/MM/dd');

INSERT INTO ZZSETTING VALUES ('ZZLOOKUP_ANY_COLUMN', 'YES'), ('ZZOrderByAsc', 'YES');

INSERT INTO ZZDEFAULT VALUES ('UID02212L', 'PN_SIGN_STATUS', 'IN');

INSERT INTO ZZBTNS VALUES
	('UREAD', 1, 'RETRIEVE:FIRST', 'First', ''),
	('UREAD', 2, 'RETRIEVE:PREV', 'Prev', ''),
	('UREAD', 3, 'RETRIEVE:NEXT', 'Next', ''),
	('UREAD', 4, 'RETRIEVE:LAST', 'Last', ''),
	('UREAD', 5, 'ADDNEW', 'Add', ''),
	('UREAD', 6, 'UPDATE', 'Update', 'Verified'),
	('UREAD', 7, 'DELETE', 'Delete', 'Verified');

INSERT INTO ZZCDF VALUES
	('UID02212L', 'REMARK', 'C', 'Remark', 'lbl_CDF_REMARK', 40, 0, '', 'Y', 113000),
	('UID02212L', 'CHECKED', 'L', 'Checked', '', 1, 0, '', 'Y', 114000),
	('UID02212L', 'QTY', 'N', 'Quantity', '', 10, 2, '', 'N', 115000),
	('UID02212L', 'DUE', 'D', 'Due date', '', 10, 0, '', 'Y', 116000);

INSERT INTO ZZUSER VALUES ('DEMO', 'S1', 'S2', 'S3', 'S4', 'S5', 'S6', 50);
INSERT INTO ZZLIVE VALUES ('DEMO', 'DEMO', 'en');
INSERT INTO ZZRIGHT VALUES
	('UID02212L', 'DEMO', 'ACCESS'),
	('UID02212L', 'DEMO', 'ADDNEW'),
	('UID02212L', 'DEMO', 'UPDATE'),
	('UID02212L', 'DEMO', 'DELETE'),
	('UID02212L', 'DEMO', 'SECURITY_CODE');

INSERT INTO PNCZTBM VALUES ('Z1'), ('Z2'), ('Z3');
INSERT INTO PNNCDTM VALUES ('N01', 'North gate'), ('N02', 'South gate'), ('N03', 'East gate');
INSERT INTO PNSIGNM (PN_WCZ_CODE, PN_SIGN_CODE, PN_NET_CODE, PN_P_CODE, PN_CONTEXT, PN_ENTER_DATE, PN_SIGN_STATUS, ZADD_DATE, ZADD_USER) VALUES
	('Z1', 'S001', 'N01', 'P01', 'Morning shift', '2026-12-01 08:00:00', 'IN', '2026-12-01 08:00:00', 'DEMO'),
	('Z1', 'S002', 'N02', 'P02', 'Visitor', '2026-12-02 09:30:00', 'OUT', '2026-12-02 09:30:00', 'DEMO'),
	('Z1', 'S003', 'N01', 'P03', 'Night shift', '2026-12-03 22:00:00', 'IN', '2026-12-03 22:00:00', 'DEMO'),
	('Z2', 'S101', 'N03', 'P04', 'Delivery', '2026-12-04 14:15:00', 'IN', '2026-12-04 14:15:00', 'DEMO');
