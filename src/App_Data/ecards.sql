create table admin (admin_id varchar(50) primary key, password varchar(50));
create table user_info (user_name varchar(100), user_email varchar(100), user_id varchar(50) primary key, password varchar(50));
create table user_login (user_id varchar(50) primary key, password varchar(50));
create table feedback (user_id varchar(50), user_name varchar(100), email_id varchar(100), comment varchar(1000));
create table card_master (card_id int primary key, category varchar(50), path varchar(200), cover varchar(200), inside varchar(1000));
create table sender_info (user_id varchar(50), card_id int, rec_mail_id varchar(100), msg varchar(1000));
insert into admin values ('admin', '7C47Tdvx3+ymeuw2tcerwwVcgKs=');
insert into card_master values
(1, 'birthday', 'images/birthday1.png', 'Happy Birthday', 'Wishing you a wonderful year ahead.'),
(2, 'birthday', 'images/birthday2.png', 'Another Year Older', 'May all your birthday wishes come true.'),
(3, 'festivals', 'images/festivals1.png', 'Season of Lights', 'Warm wishes for a bright festival.'),
(4, 'festivals', 'images/festivals2.png', 'Festive Greetings', 'Joy and peace to you and your family.'),
(5, 'feelings', 'images/feelings1.png', 'Thinking of You', 'You are in my thoughts today.'),
(6, 'feelings', 'images/feelings2.png', 'Thank You', 'Thanks for everything you do.'),
(7, 'milestones', 'images/milestones1.png', 'Congratulations', 'Well done on this great achievement.'),
(8, 'milestones', 'images/milestones2.png', 'Happy Graduation', 'The future is yours to shape.'),
(9, 'specialdays', 'images/specialdays1.png', 'Happy Mothers Day', 'For all the love you give.'),
(10, 'specialdays', 'images/specialdays2.png', 'Happy Fathers Day', 'For always being there.'),
(11, 'newcards', 'images/newcards1.png', 'Hello There', 'Just a note to say hello.'),
(12, 'newcards', 'images/newcards2.png', 'Good Luck', 'Best of luck in all you do.');
