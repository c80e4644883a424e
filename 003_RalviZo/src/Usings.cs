// RalviZo uses the GIS core's PostGIS, HTTP and common helpers (ObdaTor.PgsqlHelper, HttpUtil, CommonUtils).
global using ObdaTor;
