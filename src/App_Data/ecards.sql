create table admin (admin_id varchar(50) primary key, password varchar(50));
create table user_info (user_name varchar(100), user_email varchar(100), user_id varchar(50) primary key, password varchar(50));
create table user_login (user_id varchar(50) primary key, password varchar(50));
create table feedback (user_id varchar(50), user_name varchar(100), email_id varchar(100), comment varchar(1000));
create table card_master (card_id int primary key, category varchar(50), path varchar(200), cover varchar(200), inside varchar(1000));
create table sender_info (user_id varchar(50), card_id int, rec_mail_id varchar(100), msg varchar(1000));
insert into admin values ('admin', 'admin');
