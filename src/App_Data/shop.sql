create table DB_Shipping (
  shippingid integer primary key,
  shippingname varchar(50),
  shippingcontent text,
  shippingpay decimal,
  ispay bit,
  payban varchar(50),
  author varchar(50),
  flag int default 0
);
create table DB_Shippingarea (
  areaid integer primary key,
  areaname varchar(50),
  price1 decimal,
  price2 decimal,
  price3 decimal,
  price4 decimal,
  price5 decimal,
  area text,
  shippingid int
);
create table DB_Area (
  areaid integer primary key,
  area varchar(50),
  parentid int,
  typeid int
);
insert into DB_Area values (1, '华东', 0, 1);
insert into DB_Area values (2, '华北', 0, 1);
insert into DB_Area values (3, '江苏', 1, 2);
insert into DB_Area values (4, '浙江', 1, 2);
insert into DB_Area values (5, '河北', 2, 2);
insert into DB_Area values (6, '南京', 3, 3);
insert into DB_Area values (7, '苏州', 3, 3);
insert into DB_Area values (8, '杭州', 4, 3);
insert into DB_Area values (9, '玄武区', 6, 4);
insert into DB_Area values (10, '鼓楼区', 6, 4);
insert into DB_Area values (11, '西湖区', 8, 4);
