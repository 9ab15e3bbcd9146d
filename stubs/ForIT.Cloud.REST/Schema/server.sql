-- The server's tables, made before the data folder's cloud.sql (its INSERTs) is run.
CREATE TABLE Users (Name TEXT, Password TEXT);
CREATE TABLE Stations (Station TEXT, Description TEXT, Online BOOL);
CREATE TABLE Functions (Name TEXT, DisplayName TEXT);
