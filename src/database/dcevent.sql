-- Schema and first data of database/dcevent.db. The build makes the database from this file with
-- the sqlite3 tool; the column order matters where the code reads "select *" by position
-- (NoteTable, EventTable, CountDownDao, EventHisDao).

-- Fonts and other settings (ApParamDao). The key makes "insert or replace" replace.
CREATE TABLE ap_param (
  param_type TEXT NOT NULL,
  param      TEXT NOT NULL,
  value      TEXT,
  PRIMARY KEY (param_type, param)
);

-- Reminder events (EventDao); columns in EventTable's order.
CREATE TABLE dc_event (
  id              INTEGER PRIMARY KEY AUTOINCREMENT,
  user_event_id   INTEGER NOT NULL DEFAULT -1,
  type            INTEGER NOT NULL DEFAULT 0,
  time            TEXT    NOT NULL DEFAULT '',
  from_date       TEXT    NOT NULL DEFAULT '',
  to_date         TEXT    NOT NULL DEFAULT '',
  months          TEXT    NOT NULL DEFAULT '',
  days            TEXT    NOT NULL DEFAULT '',
  dates           TEXT    NOT NULL DEFAULT '',
  repeating_times INTEGER NOT NULL DEFAULT 1,
  delay_time      INTEGER NOT NULL DEFAULT 0,
  content         TEXT    NOT NULL DEFAULT '',
  icon_type       INTEGER NOT NULL DEFAULT 0,
  sending_type    INTEGER NOT NULL DEFAULT 0,
  status          INTEGER NOT NULL DEFAULT 1,
  key_event       TEXT    NOT NULL DEFAULT '',
  email_list      TEXT    NOT NULL DEFAULT '',
  change_id       INTEGER NOT NULL DEFAULT 0,
  repeat_id       INTEGER NOT NULL DEFAULT 0,
  sending_sms     INTEGER NOT NULL DEFAULT 0,
  mobile_list     TEXT    NOT NULL DEFAULT '',
  time_zone       TEXT    NOT NULL DEFAULT '',
  editable        INTEGER NOT NULL DEFAULT 1
);

-- This day in history, per language (EventHisDao): date "d/M", type '0' lunar / '1' solar,
-- color Color.ToArgb(), festival '1'/'0'.
CREATE TABLE dc_event_his (
  id       INTEGER PRIMARY KEY AUTOINCREMENT,
  date     TEXT    NOT NULL,
  event    TEXT    NOT NULL,
  type     TEXT    NOT NULL,
  color    INTEGER NOT NULL DEFAULT -16777216,
  festival TEXT    NOT NULL DEFAULT '0',
  country  TEXT    NOT NULL
);

-- Sticky notes (NoteDao); columns in NoteTable's order. content is CryptorEngine text.
CREATE TABLE note (
  id             INTEGER PRIMARY KEY AUTOINCREMENT,
  content        TEXT    NOT NULL,
  font           TEXT    NOT NULL,
  fore_color     INTEGER NOT NULL,
  back_color     INTEGER NOT NULL,
  status         TEXT    NOT NULL,
  top            INTEGER NOT NULL,
  left           INTEGER NOT NULL,
  width          INTEGER NOT NULL,
  height         INTEGER NOT NULL,
  position       INTEGER NOT NULL,
  public_note_id INTEGER NOT NULL DEFAULT -1,
  sync           TEXT    NOT NULL
);

-- The countdown (CountDownDao); event_time is "dd/MM/yyyy HH:mm". Empty at first.
CREATE TABLE count_down (
  id         INTEGER PRIMARY KEY AUTOINCREMENT,
  content    TEXT    NOT NULL DEFAULT '',
  subject_id INTEGER NOT NULL DEFAULT 0,
  event_time TEXT    NOT NULL
);

-- Countdown subjects; subject_id is the index in the settings' list and picks the picture.
CREATE TABLE count_down_subject (
  subject_id INTEGER PRIMARY KEY,
  name       TEXT NOT NULL,
  event_date TEXT NOT NULL DEFAULT '',
  date_type  TEXT NOT NULL DEFAULT '0'
);

-- Countdown theme per subject, and the defaults "Restore" copies back onto it.
CREATE TABLE count_down_theme (
  subject_id INTEGER NOT NULL,
  param      TEXT    NOT NULL,
  value      TEXT    NOT NULL,
  PRIMARY KEY (subject_id, param)
);
CREATE TABLE count_down_theme_default (
  subject_id INTEGER NOT NULL,
  param      TEXT    NOT NULL,
  value      TEXT    NOT NULL,
  PRIMARY KEY (subject_id, param)
);

-- Quotations (QuotationsDao): content is CryptorEngine text, with line breaks as a literal \n;
-- status '1' active, '0' inactive.
CREATE TABLE quotation (
  id      INTEGER PRIMARY KEY AUTOINCREMENT,
  lang    TEXT NOT NULL,
  content TEXT NOT NULL,
  status  TEXT NOT NULL DEFAULT '1'
);

-- Seed data ----------------------------------------------------------------------------------

-- "1" keeps the windows' built-in fonts; the rows below are those fonts, shown and edited on the
-- font page.
INSERT INTO ap_param (param_type, param, value) VALUES
  ('Display',   'UseDefaultFont',   '1'),
  ('Cal_Month', 'NormalDayFont',    'Arial, 14.5px, style=Bold'),
  ('Cal_Month', 'LunarDayFont',     'Tahoma, 8.25px'),
  ('Cal_Month', 'TitleDayFont',     'Tahoma, 11.5px, style=Bold'),
  ('Cal_Month', 'TitleMonthFont',   'Tahoma, 15px, style=Bold'),
  ('Cal_Month', 'Week',             'Tahoma, 13.5px'),
  ('Cal_Month', 'Idiom',            'Tahoma, 11px'),
  ('Cal_Day',   'MonthYear',        'Tahoma, 14px, style=Bold'),
  ('Cal_Day',   'SolarDay',         'Segoe UI, 62px, style=Bold'),
  ('Cal_Day',   'DayInWeek',        'Tahoma, 12px, style=Bold'),
  ('Cal_Day',   'Idiom',            'Tahoma, 11px'),
  ('Cal_Day',   'LunarDay',         'Segoe UI, 45px'),
  ('Cal_Day',   'LunarMonth',       'Tahoma, 12px, style=Bold'),
  ('Cal_Day',   'HourDayMonthYear', 'Tahoma, 11px'),
  ('Event',     'Title',            'Tahoma, 14px, style=Bold'),
  ('Event',     'Content',          'Tahoma, 11px'),
  ('Event',     'DayInWeek',        'Tahoma, 12px, style=Bold'),
  ('Weather',   'Temparature',      'Tahoma, 48pt'),
  ('Weather',   'Unit',             'Arial, 16px, style=Bold'),
  ('Weather',   'MaxMinValue',      'Arial, 14px'),
  ('Weather',   'Location',         'Arial, 14px'),
  ('Weather',   'WeatherDesc',      'Tahoma, 11.5px'),
  ('Weather',   'UpdateTime',       'Arial, 10px');

INSERT INTO count_down_subject (subject_id, name, event_date, date_type) VALUES
  (0, 'Custom',         '',      '0'),
  (1, 'Birthday',       '',      '0'),
  (2, 'Christmas',      '25/12', '0'),
  (3, 'Valentine',      '14/2',  '0'),
  (4, 'New Year',       '1/1',   '0'),
  (5, 'Lunar New Year', '1/1',   '1');

-- The same theme for every subject: colours as Color.ToArgb() of standard colours, items as
-- Top/Left, colours, outline and "Name;pixels;style" fonts.
INSERT INTO count_down_theme (subject_id, param, value)
SELECT s.subject_id, p.param, p.value FROM count_down_subject s, (
            SELECT 'BackColor' AS param, '-12156236' AS value
  UNION ALL SELECT 'TimeSpanColor', '-1'
  UNION ALL SELECT 'BGSpanTimeColor', '-16777088'
  UNION ALL SELECT 'HMSColor', '-256'
  UNION ALL SELECT 'EventTimeColor', '-1'
  UNION ALL SELECT 'EventColor', '-10496'
  UNION ALL SELECT 'TitleVisible', '1'
  UNION ALL SELECT 'Opacity', '1'
  UNION ALL SELECT 'TimeSpanOpacity', '0.8'
  UNION ALL SELECT 'ImagePath', ''
  UNION ALL SELECT 'TimeSpan.Top', '70'
  UNION ALL SELECT 'TimeSpan.Left', '25'
  UNION ALL SELECT 'TimeSpan.ItemColor', '-1'
  UNION ALL SELECT 'TimeSpan.OutLineColor', '-16777216'
  UNION ALL SELECT 'TimeSpan.OutLineSize', '2'
  UNION ALL SELECT 'TimeSpan.OutLineOpacity', '100'
  UNION ALL SELECT 'TimeSpan.Font', 'Arial;30;1'
  UNION ALL SELECT 'HMS.Top', '122'
  UNION ALL SELECT 'HMS.Left', '25'
  UNION ALL SELECT 'HMS.ItemColor', '-1'
  UNION ALL SELECT 'HMS.OutLineColor', '-16777216'
  UNION ALL SELECT 'HMS.OutLineSize', '2'
  UNION ALL SELECT 'HMS.OutLineOpacity', '100'
  UNION ALL SELECT 'HMS.Font', 'Arial;15;1'
  UNION ALL SELECT 'EventTime.Top', '150'
  UNION ALL SELECT 'EventTime.Left', '10'
  UNION ALL SELECT 'EventTime.ItemColor', '-1'
  UNION ALL SELECT 'EventTime.OutLineColor', '-16777216'
  UNION ALL SELECT 'EventTime.OutLineSize', '2'
  UNION ALL SELECT 'EventTime.OutLineOpacity', '100'
  UNION ALL SELECT 'EventTime.Font', 'Tahoma;11;1'
  UNION ALL SELECT 'Event.Top', '170'
  UNION ALL SELECT 'Event.Left', '10'
  UNION ALL SELECT 'Event.ItemColor', '-1'
  UNION ALL SELECT 'Event.OutLineColor', '-16777216'
  UNION ALL SELECT 'Event.OutLineSize', '2'
  UNION ALL SELECT 'Event.OutLineOpacity', '100'
  UNION ALL SELECT 'Event.Font', 'Tahoma;15;1'
) p;
INSERT INTO count_down_theme_default (subject_id, param, value)
SELECT subject_id, param, value FROM count_down_theme;

-- Festivals in red (-65536), other days in black.
INSERT INTO dc_event_his (date, event, type, color, festival, country) VALUES
  ('1/1',   'New Year''s Day',               '1', -65536,    '1', 'en'),
  ('14/2',  'Valentine''s Day',              '1', -16777216, '0', 'en'),
  ('22/4',  'Earth Day',                     '1', -16777216, '0', 'en'),
  ('31/10', 'Halloween',                     '1', -16777216, '0', 'en'),
  ('25/12', 'Christmas Day',                 '1', -65536,    '1', 'en'),
  ('1/1',   'Lunar New Year',                '0', -65536,    '1', 'en'),
  ('15/8',  'Mid-Autumn Festival',           '0', -16777216, '0', 'en'),
  ('1/1',   'Tết Dương lịch',                '1', -65536,    '1', 'vi'),
  ('3/2',   'Ngày thành lập Đảng',           '1', -16777216, '0', 'vi'),
  ('8/3',   'Ngày Quốc tế Phụ nữ',           '1', -16777216, '0', 'vi'),
  ('30/4',  'Ngày Giải phóng miền Nam',      '1', -65536,    '1', 'vi'),
  ('1/5',   'Ngày Quốc tế Lao động',         '1', -65536,    '1', 'vi'),
  ('2/9',   'Quốc khánh',                    '1', -65536,    '1', 'vi'),
  ('20/11', 'Ngày Nhà giáo Việt Nam',        '1', -16777216, '0', 'vi'),
  ('1/1',   'Tết Nguyên Đán',                '0', -65536,    '1', 'vi'),
  ('15/1',  'Tết Nguyên Tiêu',               '0', -16777216, '0', 'vi'),
  ('10/3',  'Giỗ Tổ Hùng Vương',             '0', -65536,    '1', 'vi'),
  ('15/8',  'Tết Trung thu',                 '0', -16777216, '0', 'vi'),
  ('23/12', 'Ông Táo chầu trời',             '0', -16777216, '0', 'vi'),
  ('1/1',   '元日',                          '1', -65536,    '1', 'jp'),
  ('11/2',  '建国記念の日',                  '1', -65536,    '1', 'jp'),
  ('3/3',   'ひな祭り',                      '1', -16777216, '0', 'jp'),
  ('3/5',   '憲法記念日',                    '1', -65536,    '1', 'jp'),
  ('5/5',   'こどもの日',                    '1', -65536,    '1', 'jp'),
  ('7/7',   '七夕',                          '1', -16777216, '0', 'jp'),
  ('3/11',  '文化の日',                      '1', -65536,    '1', 'jp'),
  ('23/11', '勤労感謝の日',                  '1', -65536,    '1', 'jp'),
  ('1/1',   '旧正月',                        '0', -16777216, '0', 'jp'),
  ('1/1',   '元旦',                          '1', -65536,    '1', 'cn'),
  ('8/3',   '妇女节',                        '1', -16777216, '0', 'cn'),
  ('1/5',   '劳动节',                        '1', -65536,    '1', 'cn'),
  ('1/10',  '国庆节',                        '1', -65536,    '1', 'cn'),
  ('1/1',   '春节',                          '0', -65536,    '1', 'cn'),
  ('15/1',  '元宵节',                        '0', -16777216, '0', 'cn'),
  ('5/5',   '端午节',                        '0', -65536,    '1', 'cn'),
  ('15/8',  '中秋节',                        '0', -65536,    '1', 'cn');

-- Encrypted with util.CryptorEngine.Encrypt(text, true) under MainApp.SecurityKey:
--   en "Well begun is half done." / "A journey of a thousand miles begins with a single step."
--   vi "Có công mài sắt, có ngày nên kim." / "Uống nước nhớ nguồn."
--   jp "七転び八起き。" / "継続は力なり。"
--   cn "千里之行，始于足下。" / "学而不思则罔，思而不学则殆。"
INSERT INTO quotation (lang, content, status) VALUES
  ('en', 'KbE9W9zsakI43cyK9+BFae2/nOJX06e+unMtJity21o=', '1'),
  ('en', '/CXR0+9ScUEW7v8eKAObYa0REGi+qQY0MjNviBuweun5RbhbNnu57wP9T2SvDK98cMEg9SyVY0+6cy0mK3LbWg==', '1'),
  ('vi', 'MFhBhEfD4K7HxoDuFFxpuJO9JoNO2bhjURXwM5HV53I3mM+sL6606Y0NM1V6yd97', '1'),
  ('vi', 'PsYZypYctAnrNvTvKiOCEuXmXVWb6q0KLQhSYoywPwg=', '1'),
  ('jp', '18+0AiV+vp61GVD1uFgCGR3ntGDyGhJ+', '1'),
  ('jp', 'cZKO3jT5xokW+dndB4pId0Lto102cFO4', '1'),
  ('cn', 'W3Tq8gSC7WTKAaJy7l/H55wIWTDt1wT+SnP2yR6oAuI=', '1'),
  ('cn', 'aOCl+V0OxwCCa3zeSWmb3BW7tcePrIqAnx75k635Ofni6FsH2bzOhvzj9iSxtPEO', '1');
