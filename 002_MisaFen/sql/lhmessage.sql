-- lhmessage: instant messages
CREATE TABLE IF NOT EXISTS lhmessage (sendId varchar(50) NOT NULL, sendTm varchar(30) NOT NULL, sendName varchar(100), receiveId varchar(50), receiveName varchar(100), contentType varchar(10), messageType varchar(10), messageContent text, messageState varchar(10), messageIndex int, PRIMARY KEY (sendId, sendTm)) DEFAULT CHARSET=utf8mb4;
