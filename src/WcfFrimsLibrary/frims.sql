-- WcfFrims 資料表
create extension if not exists pgcrypto;
-- pswd 存密碼的雜湊：crypt('密碼', gen_salt('bf'))
create table users (usr text primary key, pswd text, phone text, menus text);
create table device (pin text primary key, cellno text unique, name text, branch text);
create table item (kind text, code text, name text, primary key (kind, code));
create table pro (pro_no text primary key, reference text, app text, status text, weight numeric, num_doc int, flag text, note text, created timestamp default now());
create table scan (id serial primary key, app text, para text, cellno text, pro_no text, data text, created timestamp default now());
create table sms (id serial primary key, code text, tid text, info text, sent boolean default false, created timestamp default now());
create table upfile (cellno text, type text, fname text, data text, created timestamp default now(), primary key (cellno, type, fname));
