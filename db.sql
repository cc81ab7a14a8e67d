-- The page's MariaDB schema: the tables and the two procedures that it calls, answering only the flags it sends.
-- Rows already in the tables stay when this is run again.
CREATE TABLE IF NOT EXISTS tbCustMaster (
  CustID INT AUTO_INCREMENT PRIMARY KEY,
  CustNm VARCHAR(100) NOT NULL,
  CustAddress VARCHAR(250),
  CustPhone VARCHAR(50),
  CustEmail VARCHAR(100),
  CustContactPerson VARCHAR(100)
);

CREATE TABLE IF NOT EXISTS tbChallanMaster (
  ChallanID INT AUTO_INCREMENT PRIMARY KEY,
  ChallanDate DATETIME,
  CustID INT NOT NULL,
  Cust_Challanno VARCHAR(50) NOT NULL,
  Cust_ChallanDate DATETIME,
  Challan_Description VARCHAR(250),
  ReportDeliveryDate DATETIME,
  ReceivedBy INT,
  ReviewedBy INT,
  Priority VARCHAR(10)
);

CREATE TABLE IF NOT EXISTS tbChallanItems (
  ItemID INT AUTO_INCREMENT PRIMARY KEY,
  ChallanID INT NOT NULL,
  ItemNm VARCHAR(100) NOT NULL
);

DELIMITER //

CREATE OR REPLACE PROCEDURE sp_tbCustMaster(IN flag INT, IN CustID INT, IN CustNm VARCHAR(100),
  IN CustAddress VARCHAR(250), IN CustPhone VARCHAR(50), IN CustEmail VARCHAR(100), IN CustContactPerson VARCHAR(100),
  OUT ResultId INT, OUT OutParaID VARCHAR(150), OUT OutParaTable VARCHAR(150))
BEGIN
  IF flag = 6 THEN
    SELECT c.CustID, c.CustNm FROM tbCustMaster c ORDER BY c.CustID;
  END IF;
END//

CREATE OR REPLACE PROCEDURE sp_tbChallanMaster(IN flag INT, IN ChallanID INT, IN ChallanDate DATETIME, IN CustID INT,
  IN Cust_Challanno VARCHAR(50), IN Cust_ChallanDate DATETIME, IN Challan_Description VARCHAR(250),
  IN ReportDeliveryDate DATETIME, IN ReceivedBy INT, IN ReviewedBy INT, IN Priority VARCHAR(10),
  OUT ResultId INT, OUT OutParaID VARCHAR(150), OUT OutParaTable VARCHAR(150))
BEGIN
  IF flag = 6 THEN
    SELECT ch.ChallanID, ch.Cust_Challanno FROM tbChallanMaster ch WHERE ch.CustID = CustID ORDER BY ch.ChallanID;
  ELSEIF flag = 7 THEN
    SELECT i.ItemID, i.ItemNm FROM tbChallanItems i WHERE i.ChallanID = ChallanID ORDER BY i.ItemID;
  END IF;
END//

DELIMITER ;
