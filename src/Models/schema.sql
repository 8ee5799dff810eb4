DROP TABLE IF EXISTS users, admins, items;
CREATE TABLE users ("Id" serial PRIMARY KEY, fname text, lname text, gender text, telephone text, "Adress" text, email text, city text, password text);
CREATE TABLE admins (email text NOT NULL, password text NOT NULL);
CREATE TABLE items ("Id" serial PRIMARY KEY, name text, quantity int NOT NULL, price real NOT NULL, size text, category text);
