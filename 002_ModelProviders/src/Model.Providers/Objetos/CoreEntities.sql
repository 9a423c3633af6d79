CREATE TABLE IF NOT EXISTS "Objetos" ("Guid" uuid PRIMARY KEY, "Name" text, "Deleted" boolean NOT NULL);
