-- statestab: per-module state
CREATE TABLE IF NOT EXISTS statestab (module varchar(100) NOT NULL, states varchar(255), modifytm varchar(30), PRIMARY KEY (module)) DEFAULT CHARSET=utf8mb4;
