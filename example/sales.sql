CREATE TABLE sales (country varchar(20), saledate date, amount numeric(10,2));
INSERT INTO sales VALUES
  ('Uruguay', '2024-01-15', 420.00), ('Uruguay', '2024-02-03', 380.50), ('Uruguay', '2024-03-21', 515.75),
  ('Argentina', '2024-01-09', 610.00), ('Argentina', '2024-02-27', 295.25),
  ('Brazil', '2024-01-30', 830.00), ('Brazil', '2024-03-12', 305.00),
  ('Chile', '2023-12-18', 150.00), ('Chile', '2024-02-14', 275.40);
