// Сущности размечены атрибутами sqlite-net без using SQLite; sqlite-net признаёт только свои типы атрибутов.
global using PrimaryKeyAttribute = SQLite.PrimaryKeyAttribute;
global using AutoIncrementAttribute = SQLite.AutoIncrementAttribute;
global using IgnoreAttribute = SQLite.IgnoreAttribute;
