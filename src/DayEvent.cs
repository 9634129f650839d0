/*
 * Works out which holidays, festivals and anniversaries fall on one calendar day and packs them
 * into a single TypeEvent holding a text, a colour and a TYPE_EVENT value. The constructor first
 * turns the given solar date into a lunar date through the LunarDLL object returned by DateUtil,
 * and a switch over the lunar month and day assigns the lunar entry. A second switch over the
 * solar month and day then appends the solar entry and usually sets the colour again. Because that
 * second switch runs later, its colour and type replace the lunar ones whenever it sets them. A
 * trailing '\n' is trimmed at the end, and callers read the finished result through getEvent.
 */
using System;
using LunarDLL;
using DesktopCalendar.util;
using System.Drawing;

namespace DesktopCalendar
{
    /// <summary>
    /// Built once per date: all the work happens in the constructor, and afterwards the instance
    /// only hands back the TypeEvent it filled. There is no way to change the date later, so a
    /// different day needs a new DayEvent. Nothing here is static, so each instance keeps its own
    /// result.
    /// </summary>
    public class DayEvent
    {
        /// <summary>
        /// The only state of the class. EventDesc collects the text from both calendars in the
        /// order lunar then solar. EventColor and EventType keep whichever value was assigned last.
        /// getEvent returns this field unchanged.
        /// </summary>
        TypeEvent dayEvent;
        /// <summary>
        /// The order of the two switches matters. The lunar block uses plain assignment for
        /// EventDesc and the solar block uses +=, so lunar text always comes before solar text.
        /// Every lunar text ends with a literal '\n', so a following solar text starts on its own
        /// line. When no solar text follows, the TrimEnd('\n') after both switches removes that
        /// final '\n'. dtDate's Day and Month pick the solar entry, and its Year is used in a few
        /// texts.
        /// </summary>
        public DayEvent(DateTime dtDate)
        {
            // Created before any of its members is set; the three defaults assigned just below
            // make sure EventDesc, EventColor and EventType have a value on every path, including
            // dates that match no case at all.
            dayEvent = new TypeEvent();
            // The same converter object serves two purposes: it turns the solar date into a lunar
            // one on the next lines, and for lunar days 1/1 and 1/2 it also supplies the
            // AllLunarInfo record used for the year name.
            LunarDLL.LunarDate objLunarDate = DateUtil.getLunarDate();
            // getLunarDate takes its argument by ref, so it gets this separate copy. Whatever the
            // call does to dtSolar, dtDate keeps the date that the solar switch and the year-based
            // texts read later.
            DateTime dtSolar = dtDate;
            // Only the fdMonth and fdDay members of the returned FakeDate are read below; the
            // lunar lookup keys on those two numbers alone and consults nothing else in the
            // record.
            LunarDLL.FakeDate LunarDate = objLunarDate.getLunarDate(ref dtSolar);

            // Declared here but filled only in the lunar 1/1 and 1/2 branches, which are also the
            // only places that read it; on every other path it stays unassigned and unused.
            LunarDLL.AllLunarInfo AllInfo;
            // Stays null unless the lunar 1/1 or 1/2 branch runs, and is only used there for one
            // VNI2UNI call.
            LunarDLL.FontConverter objFontCv = null;
            
            // Empty text is the baseline. A date with no entry in either calendar ends with
            // EventDesc as an empty string, and the += used by the solar switch always has a
            // non-null string to append to.
            dayEvent.EventDesc = "";
            // The default colour is kept only when no branch sets EventColor. Many branches set
            // Blue explicitly, and that also replaces a Red or Green chosen earlier by the lunar
            // switch.
            dayEvent.EventColor = Color.Blue;
            // EventType holds TYPE_EVENT values as int, so every assignment in this constructor
            // casts. NORMAL remains only if neither switch assigns another type for this day.
            dayEvent.EventType = (int )TYPE_EVENT.NORMAL;

            //Ngày tết âm lịch
            switch (LunarDate.fdMonth)
            {
                // Lunar month 1. Days 1 and 2 build a text that includes the year name from the
                // lunar library. Days 3, 6, 13 and 15 use fixed texts. Any other day, including 4,
                // 5 and 14, leaves the defaults in place.
                case 1:
                    // The inner switch compares the lunar day against each label. Adding a lunar
                    // entry means adding a case in the matching month block, and the text should
                    // end with '\n' like its neighbours so a solar entry can follow on a new line.
                    switch (LunarDate.fdDay)
                    {
                        // These three labels only end the inner switch. They change nothing and
                        // behave the same as an unlisted lunar day.
                        case 4://mùng 4 tết
                        case 5://mùng 5 tết
                        case 14://ngày 14 tết
                            break;
                        // First day of the lunar new year. It is the most elaborate lunar entry:
                        // Red, INPUBLIC, and a text whose second part is the year name taken from
                        // GetAllLunarInfo.
                        case 1://mùng 1 tết
                            {
                                //TẾT NGUYÊN ĐÁN
                                double d = dtDate.Day;
                                // The solar day, month and year are converted to double and handed
                                // on, not the lunar values. Locals are needed because
                                // GetAllLunarInfo takes every argument by ref.
                                double m = dtDate.Month;
                                double y = dtDate.Year;
                                // MainApp.TIME_ZONE is copied into a local so it can be passed by
                                // ref. Anything the call writes into timeZone stays in this local
                                // and cannot reach MainApp.TIME_ZONE.
                                double timeZone = MainApp.TIME_ZONE;

                                // The result is kept in AllInfo only for its sYearCanChi member,
                                // which is read once on the next lines. Changes the call makes to
                                // d, m, y or timeZone stay inside this case block.
                                AllInfo = objLunarDate.GetAllLunarInfo(ref d, ref m, ref y, ref timeZone);
                                // A new converter is created each time this branch runs. It serves
                                // only the single VNI2UNI call below and is not kept after the
                                // constructor ends.
                                objFontCv = new LunarDLL.FontConverterClass();
                                // sYearCanChi goes through VNI2UNI by ref and is then upper-cased
                                // before it is joined in. Environment.NewLine separates the two
                                // lines. The literal '\n' at the very end either lets a solar
                                // entry start on a new line or is removed by the final TrimEnd
                                // when none follows.
                                dayEvent.EventDesc = "MỪNG TẾT NGUYÊN ĐÁN "
                                                    + objFontCv.VNI2UNI(ref AllInfo.sYearCanChi).ToUpper()
                                                    +  Environment.NewLine+ "CHÚC MỪNG NĂM MỚI\n";
                                // Red and INPUBLIC can still be replaced: if this day's solar date
                                // has its own case that sets a colour or type, that switch runs
                                // afterwards and its values win.
                                dayEvent.EventColor =Color.Red;
                                dayEvent.EventType = (int)TYPE_EVENT.INPUBLIC;
                                break;
                            }
                        // Same steps as day 1; only the opening words of the text differ. Any
                        // change to how the year name is fetched or converted must be made in both
                        // branches.
                        case 2://mùng 2 tết
                            {
                                //TẾT NGUYÊN ĐÁN
                                double d = dtDate.Day;
                                double m = dtDate.Month;
                                double y = dtDate.Year;
                                double timeZone = MainApp.TIME_ZONE;

                                AllInfo = objLunarDate.GetAllLunarInfo(ref d, ref m, ref y, ref timeZone);
                                objFontCv = new LunarDLL.FontConverterClass();
                                dayEvent.EventDesc = "MÙNG 2 TẾT NGUYÊN ĐÁN "
                                                    + objFontCv.VNI2UNI(ref AllInfo.sYearCanChi).ToUpper()
                                                    + Environment.NewLine + "CHÚC MỪNG NĂM MỚI\n";
                                dayEvent.EventColor = Color.Red;
                                dayEvent.EventType = (int)TYPE_EVENT.INPUBLIC;
                                break;
                            }
                        // Day 3 has a fixed two-line text and makes no call into the lunar
                        // library. It sets Red and INPUBLIC like the first two days.
                        case 3://mùng 3 tết
                            {
                                //Hội gò Đống Đa
                                dayEvent.EventDesc = "Hội gò Đống Đa (3/1)" + Environment.NewLine
                                                    + "(Tây Sơn - Bình Định)\n";
                                dayEvent.EventColor = Color.Red;
                                dayEvent.EventType = (int)TYPE_EVENT.INPUBLIC;
                                break;
                            }
                        // Day 6 sets Blue, which equals the default, together with IMPORTANT. Its
                        // second line refers to a festival spanning several days, but only lunar
                        // day 6 gets the text.
                        case 6:
                            {
                                //Hội Gióng ở đền Sóc (xã Phù Linh, huyện Sóc Sơn, Hà Nội)
                                dayEvent.EventDesc = "Hội Gióng ở đền Sóc (xã Phù Linh, huyện Sóc Sơn, Hà Nội)" + Environment.NewLine
                                                    + "Lễ hội Cổ Loa (bắt đầu từ ngày mồng 6 đến 16)\n";
                                dayEvent.EventColor = Color.Blue;
                                dayEvent.EventType = (int)TYPE_EVENT.IMPORTANT;
                                break;
                            }
                        // Day 13 is Red and IMPORTANT, unlike day 6, which stays Blue with the
                        // same type.
                        case 13:
                            {
                                //Hội Lim
                                dayEvent.EventDesc = "Hội Lim" + Environment.NewLine
                                                    + "(Tiên Du - Bắc Ninh)\n";
                                dayEvent.EventColor = Color.Red;
                                dayEvent.EventType = (int)TYPE_EVENT.IMPORTANT;
                                break;
                            }
                        // Day 15 of lunar month 1 is Red and IMPORTANT, with a two-line text
                        // ending in '\n' like the other lunar entries.
                        case 15:
                            {
                                //TẾT NGUYÊN TIÊU lễ hội đèn lồng
                                dayEvent.EventDesc = "TẾT NGUYÊN TIÊU" + Environment.NewLine
                                                    + "(Lễ hội đèn lồng)\n";
                                dayEvent.EventColor = Color.Red;
                                dayEvent.EventType = (int)TYPE_EVENT.IMPORTANT;
                                break;
                            }
                    }
                    // Ends the month-1 branch of the outer switch. C# does not allow control to
                    // fall from one case section into the next, so every section ends in break.
                    break;
                // Lunar month 2. Only days 15 and 19 have text, and neither sets a colour, so the
                // colour stays Blue unless the solar switch changes it.
                case 2:
                    switch (LunarDate.fdDay)
                    {
                        case 15:
                            {
                                //Lễ hội Tây Thiên bắt đầu (15-17/02)
                                dayEvent.EventDesc = "Lễ hội Tây Thiên bắt đầu (15-17/02)\n";
                                // Assigns the same NORMAL value the constructor already set, so
                                // the type does not change in this branch.
                                dayEvent.EventType = (int)TYPE_EVENT.NORMAL;
                                break;
                            }
                        // Day 19 sets text only; colour and type keep whatever the defaults gave
                        // them.
                        case 19:
                            {
                                //Lễ hội Quán Thế Âm từ ngày 19 đến 21
                                dayEvent.EventDesc = "Lễ hội Quán Thế Âm (từ ngày 19 đến 21)\n";
                                break;
                            }
                    }
                    break;
                // Lunar month 3. Days 1, 3 and 10 set text, and day 2 has a label that does
                // nothing. Only day 10 changes the type, to IMPORTANT, and no day here sets a
                // colour.
                case 3:
                    switch (LunarDate.fdDay)
                    {
                        // Case labels need not be in numeric order; the switch matches fdDay by
                        // value, so listing 3 before 1 and 2 has no effect.
                        case 3:
                            //Tết bánh trôi bánh chay
                            dayEvent.EventDesc = "Tết hàn thực" + Environment.NewLine
                                                + "Tết bánh trôi bánh chay\n";
                            break;
                        case 1:
                            //Lễ hội chùa Hương
                            dayEvent.EventDesc = "Lễ hội chùa Hương\n";
                            break;
                        // A label with no body that only breaks, so lunar 3/2 behaves like an
                        // unlisted day.
                        case 2:
                            break;
                        // Three lines joined with Environment.NewLine, with the '\n' only after
                        // the last, so the final trim can remove only that one character.
                        case 10:
                            {
                                //Giỗ tổ Hùng Vương
                                dayEvent.EventDesc = "Giỗ tổ Hùng Vương" + Environment.NewLine
                                                    + "Dù ai đi ngươc về xuôi" + Environment.NewLine
                                                    + "Nhớ ngày giỗ tổ mùng mười tháng ba\n";
                                dayEvent.EventType = (int)TYPE_EVENT.IMPORTANT;
                                break;
                            }
                    }
                    break;
                // Lunar month 4. Days 6 and 15 get text only and keep the default colour and type.
                case 4:
                    switch (LunarDate.fdDay)
                    {
                        case 6:
                            //Hội Thánh Gióng Sóc Sơn - Hà Nội (6-9/4 âm lịch, chính hội 9/4)
                            dayEvent.EventDesc = "Hội Thánh Gióng Sóc Sơn - Hà Nội (6-9/4 âm lịch, chính hội 9/4)\n";
                            break;
                        case 15:
                            //Ngày Lễ Phật Đản (15/4 âm lịch)
                            dayEvent.EventDesc = "Ngày Lễ Phật Đản (15/4 âm lịch)\n";
                            break;
                    }
                    break;
                // Lunar months 5 and 7 use an if instead of a switch because each has a single
                // entry, 5/5 and 15/7. Both set text only; every other day of those months leaves
                // the defaults.
                case 5:
                    if (LunarDate.fdDay == 5)
                    {
                        //Tết đoan ngọ (5/5 âm lịch)
                        dayEvent.EventDesc = "Tết đoan ngọ (5/5 âm lịch)\n";
                    }
                    break;
                case 7:
                    if (LunarDate.fdDay == 15)
                    {
                        //Lễ Vu Lan (15/7 âm lịch)
                        dayEvent.EventDesc = "Lễ Vu Lan (15/7 âm lịch)\n";
                    }
                    break;
                // Lunar month 8. Day 9 keeps the default colour and day 15 turns Red; neither
                // changes the type.
                case 8:
                    switch (LunarDate.fdDay)
                    {
                        case 9:
                            //Hội chọi trâu Đồ Sơn-Hải Phòng
                            dayEvent.EventDesc = "Hội chọi trâu Đồ Sơn-Hải Phòng\n";
                            break;
                        case 15:
                            //RẰM TRUNG THU
                            dayEvent.EventDesc = "RẰM TRUNG THU\n";
                            // Red here is not final: a solar case on the same date that sets Blue
                            // will replace it.
                            dayEvent.EventColor = Color.Red;
                            break;
                    }
                    break;
                // Lunar month 12, day 23 is the only entry that uses Green, and the only lunar
                // entry outside month 1 that sets INPUBLIC.
                case 12:
                    if (LunarDate.fdDay == 23)
                    {
                        //Tết táo quân lên trời
                        dayEvent.EventDesc = "Tết Táo quân lên trời\n";
                        dayEvent.EventColor = Color.Green;
                        dayEvent.EventType = (int)TYPE_EVENT.INPUBLIC;
                    }
                    // Lunar months 6, 9, 10 and 11 have no case at all. Days in those months leave
                    // the defaults intact, the same as unlisted days in the other months.
                    break;
            }
            // The solar lookup reads the original dtDate. The lunar conversion could not change
            // it, because it only received the copy dtSolar.
            int day = dtDate.Day;
            int month = dtDate.Month;
            
            // Solar entries are appended with += after any lunar text, and most of them set
            // EventColor, which replaces the lunar colour. Example: a day that is lunar 15/8 and
            // solar 1 October first gets text ending in '\n' and the colour Red. The October 1
            // case then appends its two lines and sets Blue, so the final colour is Blue while the
            // type stays NORMAL. Every solar month has a case, but most days inside a month have
            // none.
            switch (month)
            {
                // Solar January. The 1st adds the year number to its text, and the other filled
                // days use fixed texts. Days without a case add nothing.
                case 1://Tháng 1
                    switch (day)
                    {
                        case 1:
                            // dtDate.Year is appended as a number, so a date in 2025 yields a line
                            // ending in 2025. No '\n' follows it. Any lunar text before it already
                            // ended with '\n', so the two parts sit on separate lines.
                            dayEvent.EventDesc += "TẾT DƯƠNG LỊCH" + Environment.NewLine
                                + "CHÚC MỪNG NĂM MỚI " + dtDate.Year;
                            // Red replaces any lunar colour, so this day always shows Red whatever
                            // lunar date it falls on.
                            dayEvent.EventColor = Color.Red;
                            // INPUBLIC here replaces whatever type the lunar branch set for this
                            // day.
                            dayEvent.EventType = (int)TYPE_EVENT.INPUBLIC;
                            break;
                        // Most solar cases set only text and colour. They leave EventType as the
                        // lunar branch or the default left it, so a lunar IMPORTANT or INPUBLIC
                        // survives them.
                        case 4://Ngày 4-1-1948
                            dayEvent.EventDesc += "Ngày Đế quốc Anh trao trả độc lập cho Miến Điện (4/1/1948)";
                            dayEvent.EventColor = Color.Blue;
                            break;
                        case 5://Ngày 5-1-1769
                            // Several solar days list more than one anniversary, joined by
                            // Environment.NewLine, with nothing after the last line. The final
                            // TrimEnd therefore leaves solar text untouched.
                            dayEvent.EventDesc += "Ngày James Watt nhận bằng phát minh máy hơi nước (5/1/1769)"
                                + Environment.NewLine + "Ngày bắt đầu khởi công xây dựng Cầu Cổng Vàng (5/1/1933)";
                            dayEvent.EventColor = Color.Blue;
                            break;
                        case 6://Ngày 6-1-1946
                            dayEvent.EventDesc += "Ngày tổng tuyển cử tự do, bầu Quốc hội Việt Nam Dân chủ Cộng hòa (6/1/1946)";
                            dayEvent.EventColor = Color.Blue;
                            break;
                        case 7://Ngày 7-1-1979
                            dayEvent.EventDesc += "Ngày giải phóng Campuchia khỏi chế độ Khmer Đỏ (7/1/1979)";
                            dayEvent.EventColor = Color.Blue;
                            break;
                        case 8://Ngày 8-1-1940
                            dayEvent.EventDesc += "Ngày George Stibitz, nhà toán lý học người Mỹ, " +
                                "cùng với đồng nghiệp tại Bell Labs cho ra đời máy tính số phức hợp (8/1/1940)";
                            dayEvent.EventColor = Color.Blue;
                            break;
                        case 9://Ngày 9-1-1950
                            dayEvent.EventDesc += "Ngày sinh viên - học sinh Việt Nam (9/1/1950)";
                            dayEvent.EventColor = Color.Blue;
                            break;
                        case 10://Ngày 10-1-1946
                            dayEvent.EventDesc += "Ngày hội đồng Liên Hiệp Quốc họp mặt lần đầu tiên (10/1/1946)";
                            dayEvent.EventColor = Color.Blue;
                            break;
                        case 11:
                            //Ngày 11-1-2007
                            dayEvent.EventDesc += "Ngày Việt Nam chính thức trở thành thành viên thứ 150 của WTO (11/1/2007)";
                            dayEvent.EventColor = Color.Blue;
                            break;
                        // The comment lines above this case hold notes that are not part of the
                        // text. Only the string after += reaches EventDesc.
                        case 14://Ngày 14-01-2001
                            //Trận động đất tại El Salvador (2001):Cả nước chấn động vì cặp
                            //động đất 7,7 và 6,6 độ Richter
                            //thổi bay mái ngói của 8.000 ngôi nhà
                            dayEvent.EventDesc += "Ngày động đất trong El Salvador gần 1.000 người chết, " +
                                                "tròn 28.000 người bị thương (14/1/2001)";
                            dayEvent.EventColor = Color.Blue;
                            break;
                        case 15://ngày 15-1-1566
                            dayEvent.EventDesc += "Ngày sinh Philipp Uffenbach, họa sĩ Đức (15/1/1566)";
                            dayEvent.EventColor = Color.Blue;
                            break;
                        case 17://Ngày 17-1-1504
                            dayEvent.EventDesc += "Ngày sinh Giáo hoàng Pius V (1504 - 1572)";
                            dayEvent.EventColor = Color.Blue;
                            break;
                        case 19://Ngày 19-1-1736
                            dayEvent.EventDesc += "Ngày sinh James Watt, nhà phát minh người Scotland (1736-1819)";
                            dayEvent.EventColor = Color.Blue;
                            break;
                        case 20://Ngày 20-1-1986
                            dayEvent.EventDesc += "Ngày lễ Martin Luther King được cử hành lần đầu tiên (20/1/1986)";
                            dayEvent.EventColor = Color.Blue;
                            break;
                        case 21://Ngày 21-1-1971
                            dayEvent.EventDesc += "Ngày Hoa Kỳ trao bảng tưởng niệm Yuri Gagarin cho Liên Xô (21/1/1971)";
                            dayEvent.EventColor = Color.Blue;
                            break;
                        case 22://Ngày 22-1-1771
                            dayEvent.EventDesc += "Ngày Tây Ban Nha nhượng Port Egmont trên quần đảo Falkland cho Anh (22/1/1771)";
                            dayEvent.EventColor = Color.Blue;
                            break;
                        case 26://Ngày 26-1-1963
                            dayEvent.EventDesc += "Ngày sinh Jose Mourinho, ông bầu bóng đá người Bồ Đào Nha (26/1/1963)";
                            dayEvent.EventColor = Color.Blue;
                            break;
                        case 27://Ngày 27-1-1973
                            dayEvent.EventDesc += "Ngày Hiệp định Paris về chấm dứt chiến tranh," +
                                                Environment.NewLine + "lập lại hoà bình ở Việt Nam được ký kết (27/1/1973)";
                            dayEvent.EventColor = Color.Blue;
                            break;
                        case 30://Ngày 30-1-1948
                            dayEvent.EventDesc += "Ngày nhà lãnh đạo Ấn Độ Mahatma Gandhi bị một người Ấn Độ giáo quá khích ám sát (30/1/1948)";
                            dayEvent.EventColor = Color.Blue;
                            break;

                    }
                    break;
                // Solar February. The 14th is the only February case that sets Red; the other
                // filled days use Blue, and no February case changes the type.
                case 2://Tháng 2
                    switch (day)
                    {
                        case 1://Ngày 1-2-2003
                            dayEvent.EventDesc += "Ngày tàu con thoi Columbia bị phá hủy trong quá trình tái nhập khí quyển " +
                                                "làm 7 phi hành gia tử nạn (1/2/2003)";
                            dayEvent.EventColor = Color.Blue;
                            break;
                        case 3://Ngày 3-2-1930
                            dayEvent.EventDesc += "NGÀY THÀNH LẬP ĐẢNG CỘNG SẢN VIỆT NAM (03/02/1930)";
                            dayEvent.EventColor = Color.Blue;
                            break;
                        case 4://Ngày 4-2-1960
                            dayEvent.EventDesc += "Ngày Pháp đã thử bom nguyên tử (bom A) (1960)";
                            dayEvent.EventColor = Color.Blue;
                            break;
                        case 7://Ngày 7-2-1966
                            dayEvent.EventDesc += "Buổi phát hình đầu tiên của Đài Truyền hình" +
                                                " Việt Nam cũng là buổi phát hình đầu tiên của Việt Nam (1966)";
                            dayEvent.EventColor = Color.Blue;
                            break;
                        case 9://Ngày 9-2-1907
                            dayEvent.EventDesc += "Ngày sinh Trường Chinh, tổng bí thư Đảng Cộng sản Việt Nam (1907–1988)";
                            dayEvent.EventColor = Color.Blue;
                            break;
                        case 10://Ngày 10-2-1930
                            dayEvent.EventDesc += "Khởi nghĩa Yên Bái bắt đầu (10/2/1930)";
                            dayEvent.EventColor = Color.Blue;
                            break;
                        case 11://Ngày 11-2-1847
                            dayEvent.EventDesc += "Ngày sinh Thomas Alva Edison, nhà phát minh Hoa Kỳ (1847-1931)";
                            dayEvent.EventColor = Color.Blue;
                            break;
                        case 12://Ngày 12-2-1809
                            dayEvent.EventDesc += "Ngày sinh Charles Darwin, nhà sinh học Anh (1809-1882)";
                            dayEvent.EventColor = Color.Blue;
                            break;
                        // The 14th has a second greeting line joined with Environment.NewLine and
                        // sets Red, which overrides a lunar colour on the same date.
                        case 14://Ngày 14-2
                            dayEvent.EventDesc += "Lễ tình nhân" + Environment.NewLine
                                + "Happy Valentine Day";
                            dayEvent.EventColor = Color.Red;
                            break;

                        case 15://Ngày 15-2-1961
                            dayEvent.EventDesc += "Thành lập Quân Giải phóng miền Nam (15/2/1961)";
                            dayEvent.EventColor = Color.Blue;
                            break;
                        case 18://Ngày 18-2 1930
                            dayEvent.EventDesc += "Sao Diêm Vương được khám phá (1930)";
                            dayEvent.EventColor = Color.Blue;
                            break;
                        case 19://Ngày 19-2-1959
                            dayEvent.EventDesc += "Anh công nhận nền độc lập của Cộng hòa Síp (1959)";
                            dayEvent.EventColor = Color.Blue;
                            break;
                        case 22://Ngày 22-2-1732
                            dayEvent.EventDesc += "Ngày sinh George Washington, tổng thống đầu tiên của Hoa Kỳ (1732–1799)";
                            dayEvent.EventColor = Color.Blue;
                            break;
                        case 23://Ngày 23-2-1918
                            dayEvent.EventDesc += "Hồng quân Liên Xô chính thức thành lập (1918)";
                            dayEvent.EventColor = Color.Blue;
                            break;
                        case 28://Ngày 28-2-1939
                            dayEvent.EventDesc += "Ngày sinh Trịnh Công Sơn (1939-2001)";
                            dayEvent.EventColor = Color.Blue;
                            break;

                    }
                    break;
                // Solar March. Only the 8th changes the type, to INPUBLIC, and it keeps the colour
                // Blue; the other filled days set text and Blue.
                case 3://Tháng 3
                    switch (day)
                    {
                        case 3://Ngày 3-3-1923
                            //Ra Tuần Báo
                            dayEvent.EventDesc += "Ngày tạp chí TIME xuất bản lần đầu tiên (1923)";
                            dayEvent.EventColor = Color.Blue;
                            break;
                        case 5:
                            dayEvent.EventDesc += "Ngày Liên Xô chuyển thủ đô từ Petrograd đến Moskva (1918)";
                            dayEvent.EventColor = Color.Blue;
                            break;
                        case 8:
                            dayEvent.EventDesc += "Ngày quốc tế phụ nữ (08/03/1977)" + Environment.NewLine
                                                + "Ngày chiếc Boeing 777 số hiệu MH370 của Malaysia Airlines chở 239" +
                                                " hành khách cùng phi hành đoàn mất tích";
                            dayEvent.EventColor = Color.Blue;
                            // INPUBLIC set together with Blue, so a type change here does not
                            // imply Red. Colour and type are chosen independently case by case.
                            dayEvent.EventType = (int)TYPE_EVENT.INPUBLIC;
                            break;
                        case 13://Ngày 13-3-1954
                            dayEvent.EventDesc += "Ngày quân Việt Minh tấn công cứ điểm Him Lam, mở đầu chiến dịch Điện Biên Phủ (1954)";
                            dayEvent.EventColor = Color.Blue;
                            break;
                        case 14://Ngày 14-3-1975
                            dayEvent.EventDesc += "Ngày mở màn chiến dịch Hồ Chí Minh tại Buôn Mê Thuột, Đăk Lăk (1975)";
                            dayEvent.EventColor = Color.Blue;
                            break;
                        case 16://Ngày 16-3-1968
                            dayEvent.EventDesc += "Ngày xảy ra vụ thảm sát Mỹ Lai " +
                                                "xảy ra tại Quảng Ngãi trong Chiến tranh Việt Nam (1968)";
                            dayEvent.EventColor = Color.Blue;
                            break;
                        case 26:
                            //Ngày thành lập đoàn thanh niên cộng sản Hồ Chí Minh
                            //Ngày 26 tháng 3 năm 1931
                            dayEvent.EventDesc += "Ngày thành lập đoàn thanh niên cộng sản Hồ Chí Minh (26/03/1931)";
                            dayEvent.EventColor = Color.Blue;
                            break;
                        case 29://Ngày 29-3-1973
                            dayEvent.EventDesc += "Ngày lính Mỹ cuối cùng rời khỏi Việt Nam (1973)";
                            dayEvent.EventColor = Color.Blue;
                            break;

                    }
                    break;
                // Solar April. The 30th is the only April case with Red and INPUBLIC. April 1 and
                // 22 carry a greeting as a second line.
                case 4://Tháng 4
                    switch (day)
                    {
                        case 1://Ngày 1-4
                            dayEvent.EventDesc += "Ngày cá tháng tư" + Environment.NewLine
                                                + "Chúc các bạn một ngày vui vẻ và thú vị";
                            dayEvent.EventColor = Color.Blue;
                            break;
                        case 2://Ngày 2-4
                            dayEvent.EventDesc += "Ngày quốc tế sách thiếu nhi";
                            dayEvent.EventColor = Color.Blue;
                            break;
                        case 4://Ngày 4-4-1968
                            dayEvent.EventDesc += "Ngày mục sư Martin Luther King Jr. bị ám sát (1968)";
                            dayEvent.EventColor = Color.Blue;
                            break;
                        case 7:
                            dayEvent.EventDesc += "Ngày sinh Lê Duẩn, Tổng Bí thư Ban chấp hành Trung ương Đảng Cộng sản Việt Nam (7/4/1907)";
                            dayEvent.EventColor = Color.Blue;
                            break;
                        case 10://Ngày 10-4-1912
                            dayEvent.EventDesc += "Ngày tàu Titanic rời hải cảng Southampton, Anh (10/4/1912)";
                            dayEvent.EventColor = Color.Blue;
                            break;
                        case 11://Ngày 11-4-1970
                            dayEvent.EventDesc += "Ngày tàu Apollo 13 được phóng lên (11/4/1970)";
                            dayEvent.EventColor = Color.Blue;
                            break;
                        case 12://Ngày 12-4-1961
                            dayEvent.EventDesc += "Ngày Yuri Gagarin trở thành người bay lên vũ trụ đầu tiên (12/4/1961)";
                            dayEvent.EventColor = Color.Blue;
                            break;
                        case 14://Ngày 14-4-1912
                            dayEvent.EventDesc += "Ngày tàu Titanic đâm vào băng trôi trong chuyến đi đầu tiên (14/4/1912)";
                            dayEvent.EventColor = Color.Blue;
                            break;
                        case 15://Ngày 15-4-1452
                            dayEvent.EventDesc += "Ngày sinh Leonardo da Vinci, họa sỹ Ý (1452-1519)";
                            dayEvent.EventColor = Color.Blue;
                            break;
                        case 17://Ngày 17-4-1790
                            dayEvent.EventDesc += "Ngày mất Benjamin Franklin, chính khách, nhà sáng chế," +
                                                " nhà ngoại giao, hoạ sĩ Mỹ (1706-1790)";
                            dayEvent.EventColor = Color.Blue;
                            break;
                        case 18://Ngày 18-4-1879
                            dayEvent.EventDesc += "Ngày sinh Albert Einstein, nhà vật lý vĩ đại người Mỹ gốc Đức (1879 - 1955)";
                            dayEvent.EventColor = Color.Blue;
                            break;
                        case 19://Ngày 19-4-1971
                            dayEvent.EventDesc += "Ngày Liên Xô phóng Salyut 1, trạm vũ trụ đầu tiên (1971)";
                            dayEvent.EventColor = Color.Blue;
                            break;
                        case 20://Ngày 20-4-1972
                            dayEvent.EventDesc += "Ngày tàu Apollo 16 đến Mặt Trăng (20/4/1972)";
                            dayEvent.EventColor = Color.Blue;
                            break;
                        case 22://Ngày 22-4
                            dayEvent.EventDesc += "Ngày Trái đất" + Environment.NewLine
                                                + "Các bạn hãy bảo vệ hành tinh xanh của chúng ta";
                            dayEvent.EventColor = Color.Blue;
                            break;
                        case 26://Ngày 26-4-1564
                            dayEvent.EventDesc += "Ngày sinh William Shakespeare, nhà văn, nhà viết kịch người Anh (1564 - 1616)";
                            dayEvent.EventColor = Color.Blue;
                            break;
                        // Both Red and INPUBLIC are set, so this day's colour and type come from
                        // here even when a lunar entry falls on it.
                        case 30:
                            dayEvent.EventDesc += "Ngày giải phóng miền Nam (30/04/1975)";
                            dayEvent.EventColor = Color.Red;
                            dayEvent.EventType = (int)TYPE_EVENT.INPUBLIC;
                            break;
                    }
                    break;
                // Solar May. The 1st sets Red and IMPORTANT, and the 2nd, 19th and 31st set Red
                // without a type. Many labels, such as 4, 10 to 14, 16 and 20 to 22, only break
                // and add nothing.
                case 5://Tháng 5
                    switch (day)
                    {
                        case 1:
                            dayEvent.EventDesc += "Ngày quốc tế lao động (01/05/1886)";
                            dayEvent.EventColor = Color.Red;
                            // IMPORTANT replaces a lunar type, for example a lunar INPUBLIC, when
                            // both fall on this solar date.
                            dayEvent.EventType = (int)TYPE_EVENT.IMPORTANT;
                            break;
                        case 2:
                            //Ra tờ báo dành cho phụ nữ
                            //Ngày 02 tháng 05 năm 1918
                            dayEvent.EventDesc += "Ngày tờ báo dành riêng cho phụ nữ tại Việt nam được xuất bản lần đầu tiên, " +
                                "đó là tờ Nữ giới chung của bà Sương Nguyệt Ánh (02/05/1918)";
                            dayEvent.EventColor = Color.Red;
                            break;
                        case 3:
                            //World Press Freedom Day
                            dayEvent.EventDesc += "Ngày Tự do Báo chí thế giới" + Environment.NewLine
                                                + "World Press Freedom Day";
                            dayEvent.EventColor = Color.Blue;
                            break;
                        // A label that only breaks behaves exactly like a day with no label:
                        // EventDesc, colour and type stay as the lunar switch left them.
                        case 4:
                            break;
                        case 5:
                            //Thành lập Đoàn Trường Sơn
                            //Ngày 05 tháng 05
                            dayEvent.EventDesc += "Đoàn 559 được thành lập và ngày đó trở thành ngày truyền thống của bộ đội Trường Sơn";
                            dayEvent.EventColor = Color.Blue;
                            break;
                        case 6://Ngày 06 tháng 05 năm 1951
                            dayEvent.EventDesc += "Ngân Hàng Quốc Gia Việt Nam ra đời (6/5/1951)";
                            dayEvent.EventColor = Color.Blue;
                            break;
                        case 7://Ngày 07 tháng 05
                            dayEvent.EventDesc += "Chiến thắng Điện Biên Phủ (7/5/1954)" + Environment.NewLine +
                                                "Ngày Hải quân Nhân dân Việt Nam được thành lập (7/5/1955)";
                            dayEvent.EventColor = Color.Blue;
                            break;
                        case 8:
                            //Ngày Hội chữ thập đỏ thế giới
                            dayEvent.EventDesc += "Ngày Hội chữ thập đỏ thế giới";
                            dayEvent.EventColor = Color.Blue;
                            break;
                        case 9://Ngày 09 tháng 05 năm 1979
                            dayEvent.EventDesc += "Cầu Thăng Long được khởi công xây dựng lần đầu (9/5/1979)";
                            dayEvent.EventColor = Color.Blue;
                            break;
                        // Five grouped labels sharing one break. Together they add nothing, which
                        // is the same outcome as leaving them out.
                        case 10:
                        case 11:
                        case 12:
                        case 13:
                        case 14:
                            break;
                        case 15://Ngày 15 tháng 05
                            dayEvent.EventDesc += "Thành lập Đội Thiếu niên Tiền phong Hồ Chí Minh (15/5/1941)";
                            dayEvent.EventColor = Color.Blue;
                            break;
                        case 16:
                            break;
                        case 17:
                            dayEvent.EventDesc += "Sàn giao dịch chứng khoán New York chính thức thành lập (17/5/1792)";
                            dayEvent.EventColor = Color.Blue;
                            break;
                        case 18:
                            dayEvent.EventDesc += "Ngày khoa học và công nghệ Việt Nam (18/05/2014)";
                            dayEvent.EventColor = Color.Blue;
                            break;
                        case 19://Ngày 19 tháng 05 năm 1890
                            dayEvent.EventDesc += "Ngày sinh Chủ tịch Hồ Chí Minh (19/05/1890)";
                            dayEvent.EventColor = Color.Red;
                            break;
                        case 20:
                            break;
                        case 21:
                            break;
                        case 22:
                            break;
                        case 23:
                            //Ngày Thành lập vườn quốc gia Cát Bà
                            dayEvent.EventDesc += "Thành lập vườn quốc gia Cát Bà (23/5/1983)";
                            dayEvent.EventColor = Color.Blue;
                            break;
                        case 31:
                            dayEvent.EventDesc += "Ngày thế giới không thuốc lá";
                            dayEvent.EventColor = Color.Red;
                            break;
                    }
                    break;
                // Solar June. Days 1 and 5 are Red and the other filled days Blue, and no June
                // case sets a type. Labels without text, such as 3, 4, 7, 10 and 12 to 16, change
                // nothing.
                case 6://Tháng 6
                    switch (day)
                    {
                        case 1:
                            dayEvent.EventDesc += "Ngày quốc tế thiếu nhi (01/06/1950)";
                            dayEvent.EventColor = Color.Red;
                            break;
                        case 2:
                            //Ngày Quốc Khánh Ý
                            dayEvent.EventDesc += "Ngày quốc khánh Italia (02/06/1946)";
                            dayEvent.EventColor = Color.Blue;
                            break;
                        case 3:
                        case 4:
                            break;
                        case 5:
                            //World Environment Day
                            //Ngày 05 tháng 6 năm 1911
                            dayEvent.EventDesc += "Ngày môi trường thế giới (World Environment Day)" + Environment.NewLine
                                                + "Ngày chủ tịch Hồ Chí Minh ra đi tìm đường cứu nước (5/6/1911)";
                            dayEvent.EventColor = Color.Red;
                            break;
                        case 6:
                            //Ngày Truyền thống người cao tuổi
                            dayEvent.EventDesc += "Ngày truyền thống người cao tuổi";
                            dayEvent.EventColor = Color.Blue;
                            break;
                        case 7:
                            break;
                        case 8:
                            dayEvent.EventDesc += "Tổng thống Hoa Kỳ Richard Nixon tuyên bố đợt rút quân đầu tiên" +
                                                " 25.000 lính Mỹ khỏi Việt Nam (8/6/1969)";
                            dayEvent.EventColor = Color.Blue;
                            break;
                        case 9://Ngày 09 tháng 06 năm 1946
                            dayEvent.EventDesc += "Tổ chức Quốc tế các nhà báo được thành lập (9/6/1946)";
                            dayEvent.EventColor = Color.Blue;
                            break;
                        case 10:
                            break;
                        case 11://Ngày 11 tháng 6
                            //Thích Quảng Đức tự thiêu
                            dayEvent.EventDesc += "Hòa thượng Thích Quảng Đức tự thiêu để phản đối chính sách đàn áp " +
                                                "Phật giáo của chính quyền Ngô Đình Diệm (11/6/1963)";
                            dayEvent.EventColor = Color.Blue;
                            break;
                        case 12:
                            break;
                        case 13:
                        case 14:
                        case 15:
                        case 16:
                            break;
                        case 17://Ngày 17 tháng 6
                            dayEvent.EventDesc += "Ngày thành lập Đảng Cộng sản Đông Dương (17/6/1929)";
                            dayEvent.EventColor = Color.Blue;
                            break;
                        case 20:
                            break;
                        case 21://Ngày báo chí cách mạng Việt Nam
                            dayEvent.EventDesc += "Ngày Nhà báo Việt Nam";
                            dayEvent.EventColor = Color.Blue;
                            break;
                        case 22:
                            break;
                        case 23:
                            dayEvent.EventDesc += "Ngày Dịch vụ Công cộng Liên Hiệp Quốc " +
                                                "(United Nations Public Service Day)";
                            dayEvent.EventColor = Color.Blue;
                            break;
                        case 26:
                            dayEvent.EventDesc += "Ngày Quốc tế chống lạm dụng ma túy và buôn bán bất hợp pháp" + Environment.NewLine
                                                + "Ngày Quốc tế Hỗ trợ các nạn nhân bị tra tấn";
                            dayEvent.EventColor = Color.Blue;
                            break;
                        case 27:
                            break;
                        case 28:
                            dayEvent.EventDesc += "Ngày gia đình Việt Nam";
                            dayEvent.EventColor = Color.Blue;
                            break;
                        case 29:
                            break;
                        case 30:
                            //Quốc hội nước ta đã thông qua Bộ luật hàng hải Việt Nam
                            dayEvent.EventDesc += "Quốc hội nước ta đã thông qua Bộ luật hàng hải Việt Nam (30/6/1990)";
                            dayEvent.EventColor = Color.Blue;
                            break;

                    }
                    break;
                // Solar July. The 27th is the only July case that sets a type, INPUBLIC, and it
                // keeps the colour Blue.
                case 7://Tháng 7
                    switch (day)
                    {
                        case 1:
                            //Ngày quốc khánh Canada
                            dayEvent.EventDesc += "Quốc khánh Canada";
                            dayEvent.EventColor = Color.Blue;
                            break;
                        case 4:
                            //Ngày lễ Độc Lập Hoa Kỳ
                            dayEvent.EventDesc += "Ngày lễ Độc Lập Hoa Kỳ";
                            dayEvent.EventColor = Color.Blue;
                            break;
                        case 5:
                            break;
                        case 6:
                            dayEvent.EventDesc += "Cầu Mỹ Thuận chính thức được khởi công xây dựng (6/7/1997)";
                            dayEvent.EventColor = Color.Blue;
                            break;
                        case 7:
                            break;
                        case 8:
                            break;
                        case 9:
                            break;
                        case 10://Ngày 10/07/1910
                            dayEvent.EventDesc += "Ngày sinh Nguyễn Tuân: Nhà văn nổi tiếng của Việt Nam (10/7/1910-28/7/1987)";
                            dayEvent.EventColor = Color.Blue;
                            break;
                        case 11:
                            dayEvent.EventDesc += "Ngày dân số thế giới";
                            dayEvent.EventColor = Color.Blue;
                            break;
                        case 12:
                        case 13:
                            break;
                        case 14://ngày 14-7
                            dayEvent.EventDesc += "Ngày quốc khánh Pháp";
                            dayEvent.EventColor = Color.Blue;
                            break;
                        case 15://ngày 15-7-1950
                            dayEvent.EventDesc += "Ngày truyền thống Lực lượng thanh niên xung phong Việt Nam (15/7/1950)";
                            dayEvent.EventColor = Color.Blue;
                            break;
                        case 16://ngày 16-7-1945
                            dayEvent.EventDesc += "Hoa Kỳ thử bom nguyên tử (bom A) lần đầu tiên (16/7/1945)";
                            dayEvent.EventColor = Color.Blue;
                            break;
                        case 20://ngày 20-7-1969
                            dayEvent.EventDesc += "Ngày truyền thống Cảnh sát Nhân dân Việt Nam" + Environment.NewLine
                                + "Neil Armstrong trở thành người đầu tiên đặt chân lên Mặt Trăng (20/7/1969)";
                            dayEvent.EventColor = Color.Blue;
                            break;
                        case 21://Ngày 21-7-1954
                            dayEvent.EventDesc += "Ngày ký Hiệp định Genève về việc chấm dứt chiến tranh," +
                                                " lập lại hòa bình ở Đông Dương (21/7/1954)";
                            dayEvent.EventColor = Color.Blue;
                            break;
                        case 22:
                        case 23:
                            break;
                        case 24://Ngày 24-7-1968
                            dayEvent.EventDesc += "Ngày 10 nữ thanh niên xung phong đã bị bom Mỹ vùi ở Ngã ba Đồng Lộc (Hà Tĩnh) (24/7/1968)";
                            dayEvent.EventColor = Color.Blue;
                            break;
                        case 25:
                            break;
                        case 26://Ngày 26-7-1953
                            dayEvent.EventDesc += "Ngày Fidel Castro và các chiến sĩ của ông tấn công trại lính Moncada (26/7/1953)";
                            dayEvent.EventColor = Color.Blue;
                            break;
                        // Sets Blue and INPUBLIC. It is the last July case, so days 28 to 31 add
                        // nothing.
                        case 27:
                            dayEvent.EventDesc += "Ngày thương binh liệt sỹ (27/07/1947)";
                            dayEvent.EventColor = Color.Blue;
                            dayEvent.EventType = (int)TYPE_EVENT.INPUBLIC;
                            break;
                    }
                    break;
                // Solar August. The 19th sets INPUBLIC with Blue; every other filled day only sets
                // text and Blue.
                case 8://Tháng 8
                    switch (day)
                    {
                        case 1:
                            dayEvent.EventDesc += "Toàn bộ tỉnh Hà Tây, 4 xã thuộc huyện Lương Sơn (Hòa Bình), và huyện Mê Linh (tỉnh Vĩnh Phúc) được sát nhập vào thủ đô Hà Nội (1/8/2008)";
                            dayEvent.EventColor = Color.Blue;
                            break;
                        case 2://Ngày 02-08-1990
                            dayEvent.EventDesc += "Iraq tấn công Kuwait, bắt đầu cuộc Chiến tranh vùng Vịnh lần thứ nhất (2/8/1990)";
                            dayEvent.EventColor = Color.Blue;
                            break;
                        case 3:
                            break;
                        case 4:
                            break;
                        case 5://Ngày 05/08/1964
                            dayEvent.EventDesc += "Ngày truyền thống của Quân chủng Hải quân Nhân dân Việt Nam (5/8/1964)";
                            dayEvent.EventColor = Color.Blue;
                            break;
                        case 6://Hãy cầu nguyện cho Hiroshima
                            dayEvent.EventDesc += "Ngày Mỹ ném bom nguyên tử xuống Hiroshima (6/8/1945)" + Environment.NewLine
                                                + "Ngày thế giới chống vũ khí nguyên tử";
                            dayEvent.EventColor = Color.Blue;
                            break;
                        case 7:
                        case 8:
                            break;
                        case 9://Ngày 09-08-1945 Nagasaki
                            dayEvent.EventDesc += "Ngày Mỹ ném bom nguyên tử xuống Nagasaki (9/8/1945)" + Environment.NewLine
                                                + "Quốc khánh Singapore";
                            dayEvent.EventColor = Color.Blue;
                            break;
                        case 10://Ngày 10-08
                            dayEvent.EventDesc += "Ngày vì nạn nhân chất độc màu da cam";
                            dayEvent.EventColor = Color.Blue;
                            break;
                        case 25://Ngày sinh Đại tướng Võ Nguyên Giáp
                            dayEvent.EventDesc += "Ngày sinh Đại tướng Võ Nguyên Giáp (25/08/1911)";
                            dayEvent.EventColor = Color.Blue;
                            break;
                        // The 12th is listed after the 25th. The switch matches by value, so label
                        // order has no effect on which case runs.
                        case 12:
                            dayEvent.EventDesc += "Ngày Quốc tế Thanh Thiếu niên (International Youth Day) của Liên hợp quốc";
                            dayEvent.EventColor = Color.Blue;
                            break;
                        case 13://Ngày 13/08/1910
                            dayEvent.EventDesc += "Ngày sinh Trần Văn Cẩn, họa sĩ Việt Nam (13/8/1910-1994)";
                            dayEvent.EventColor = Color.Blue;
                            break;
                        case 14:
                            break;
                        case 15://Ngày 15-8
                            dayEvent.EventDesc += "Ngày Chiến thắng Nhật Bản của Đồng Minh (15/8/1945)" + Environment.NewLine
                                + "Ấn Độ giành lại độc lập từ Đế quốc Anh (15/8/1947)";
                            dayEvent.EventColor = Color.Blue;
                            break;
                        case 16:
                        case 17:
                        case 18:
                            break;
                        // Two anniversaries joined on separate lines, plus INPUBLIC; the colour
                        // stays Blue like its neighbours.
                        case 19://Ngày 19-8-1945
                            dayEvent.EventDesc += "Ngày Cách mạng tháng 8 thành công (19/08/1945)" + Environment.NewLine
                                                + "Giáo sư Ngô Bảo Châu nhận giải Fields (19/8/2010)";
                            dayEvent.EventColor = Color.Blue;
                            dayEvent.EventType = (int)TYPE_EVENT.INPUBLIC;
                            break;
                        case 27://Ngày 27-8-1946
                            dayEvent.EventDesc += "Bưu chính Việt Nam phát hành chiếc tem thư đầu tiên" +
                                                " mang hình Hồ Chí Minh (27/8/1946)";
                            dayEvent.EventColor = Color.Blue;
                            break;
                        case 28:
                            break;
                        case 29://Ngày 29-8-1949
                            dayEvent.EventDesc += "Liên Xô thử bom nguyên tử (bom A) lần đầu tiên (29/8/1949)";
                            dayEvent.EventColor = Color.Blue;
                            break;
                    }
                    break;
                // Solar September. The 2nd is Red and INPUBLIC. The 10th and 12th set no colour,
                // so they keep the default Blue or whatever colour the lunar switch chose for that
                // day.
                case 9:
                    switch (day)
                    {
                        // Red and INPUBLIC replace any lunar values for this date, the same
                        // pattern as January 1 and April 30.
                        case 2://Ngày 02-09-1945
                            //QUỐC KHÁNH VIỆT NAM (02/09/1945)
                            dayEvent.EventDesc += "NGÀY QUỐC KHÁNH MÙNG 2 THÁNG 9 (02/09/1945)";
                            dayEvent.EventColor = Color.Red;
                            dayEvent.EventType = (int)TYPE_EVENT.INPUBLIC;
                            break;
                        //Việt Nam
                        case 10://Ngày 10-09-1955
                            // No colour is assigned here, unlike most solar cases. A lunar Red on
                            // the same date therefore survives.
                            dayEvent.EventDesc += "Thành lập Mặt trận tổ quốc Việt Nam (10/9/1955)";
                            break;
                        //Việt Nam
                        case 12://Ngày 12-09-1930
                            //Phong trào Xô Viết Nghệ Tĩnh
                            dayEvent.EventDesc += "Phong trào Xô Viết Nghệ Tĩnh nổ ra (12/9/1930)";
                            break;
                        //Thế giới
                        case 11://Ngày 11-09-2001
                            dayEvent.EventDesc += "Ngày hai tòa tháp thương mại của Mỹ bị khủng bố tấn công bằng máy bay (11/09/2001)";
                            dayEvent.EventColor = Color.Blue;
                            break;
                        //Việt Nam
                        case 20:
                            dayEvent.EventDesc += "Ngày nước Cộng Hoà Xã Hội Chủ Nghĩa Việt Nam gia nhập Liên Hiệp Quốc (20/09/1977)";
                            dayEvent.EventColor = Color.Blue;
                            break;
                        //Việt Nam
                        case 23://Ngày 23-09-1945
                            dayEvent.EventDesc += "Ngày Nam Bộ Kháng chiến (23/09/1945)";
                            dayEvent.EventColor = Color.Blue;
                            break;

                    }
                    break;
                // Solar October. The 20th is Red and the 10th sets no colour; no October case
                // changes the type.
                case 10://Tháng 10
                    switch (day)
                    {
                        case 1://Ngày 1-10-1949 -> ngày Quốc khánh TQ và Thế giới
                            dayEvent.EventDesc += "Quốc khánh Cộng hòa Nhân dân Trung Hoa (1/10/1949)" + Environment.NewLine
                                                + "Ngày Quốc tế Người cao tuổi";
                            dayEvent.EventColor = Color.Blue;
                            break;
                        case 2:
                            dayEvent.EventDesc += "Ngày Truyền thống của ngành Địa chất Việt Nam";
                            dayEvent.EventColor = Color.Blue;
                            break;
                        case 3://Ngày 3-10-1990
                            dayEvent.EventDesc += "Cộng hòa Dân chủ Đức sáp nhập vào Cộng hòa Liên bang Đức (3/10/1990)";
                            dayEvent.EventColor = Color.Blue;
                            break;
                        case 4:
                            dayEvent.EventDesc += "Vệ tinh nhân tạo đầu tiên trên thế giới phóng lên quỹ đạo LEO lúc 19:28:34 " +
                                                "GMT (4/10/1957)" + Environment.NewLine
                                                + "Ngày Đại tướng Võ Nguyên Giáp qua đời (4/10/2013)";
                            dayEvent.EventColor = Color.Blue;
                            break;
                        case 5:
                            dayEvent.EventDesc += "Ngày truyền thống của Lực lượng Tăng - Thiết giáp Quân đội Nhân dân Việt Nam";
                            dayEvent.EventColor = Color.Blue;
                            break;
                        case 9:
                            dayEvent.EventDesc += "Ngày sinh John Lennon, ca sĩ, nhạc sĩ nhạc rock người Anh (9/10/1940)";
                            dayEvent.EventColor = Color.Blue;
                            break;
                        // Sets no colour, so a Red from the lunar switch stays. It is the only
                        // solar case whose text depends on the year in an if.
                        case 10:
                            //Việt Nam
                            dayEvent.EventDesc += "NGÀY GIẢI PHÓNG THỦ ĐÔ (10/10/1954)";
                            // Only 10 October 2010 gets the extra line; in every other year the
                            // case adds the first line alone.
                            if (dtDate.Year == 2010)
                            {
                                // Environment.NewLine comes before the added line, so it starts on
                                // a new line directly after the first one, with nothing after it.
                                dayEvent.EventDesc += Environment.NewLine + "KỶ NIỆM 1000 NĂM THĂNG LONG";
                            }
                            break;
                        case 12:
                            //Thế Giới
                            dayEvent.EventDesc += "Ngày Christopher Columbus phát hiện ra châu Mỹ (12/10/1492)";
                            dayEvent.EventColor = Color.Blue;
                            break;
                        case 13:
                            //Việt nam
                            dayEvent.EventDesc += "Ngày doanh nhân Việt Nam";
                            dayEvent.EventColor = Color.Blue;
                            break;
                        case 14:
                            //Việt Nam:
                            dayEvent.EventDesc += "Ngày thành lập Hội nông dân Việt Nam (14/10/1930)";
                            dayEvent.EventColor = Color.Blue;
                            break;
                        case 15:
                            //Việt Nam
                            dayEvent.EventDesc += "Ngày truyền thống hội liên hiệp thanh niên Việt Nam (15/10/1956)";
                            dayEvent.EventColor = Color.Blue;
                            break;
                        case 16:
                            //Thế Giới
                            dayEvent.EventDesc += "Ngày Lương thực Thế giới (World Food Day)";
                            dayEvent.EventColor = Color.Blue;
                            break;
                        case 17:
                            //Thế Giới
                            dayEvent.EventDesc += "Ngày Thế giới chống đói nghèo";
                            dayEvent.EventColor = Color.Blue;
                            break;
                        case 20:
                            //Việt Nam
                            dayEvent.EventDesc += "NGÀY PHỤ NỮ VIỆT NAM (20/10/1930)";
                            dayEvent.EventColor = Color.Red;
                            break;
                        case 21:
                            //Alfred Nobel sinh
                            //Nhà phát minh, lập ra giải Nobel
                            dayEvent.EventDesc += "Alfred Nobel nhà hóa học, kỹ sư, nhà phát minh, nhà doanh nghiệp Thụy Điển, người đã phát minh ra thuốc nổ" +
                                " dynamite và lập ra các Giải Nobel (21/10/1833)";
                            dayEvent.EventColor = Color.Blue;
                            break;
                        case 24:
                            //Thành lập Liên Hiệp Quốc
                            dayEvent.EventDesc += "Thành lập Liên Hiệp Quốc (23/10/1945)" + Environment.NewLine
                                                + "Ngày Phát triển Thông tin Thế giới (World Development Information Day)";
                            dayEvent.EventColor = Color.Blue;
                            break;
                        case 25:
                            //Thế giới
                            dayEvent.EventDesc += "Ngày Thứ Sáu đen của thị trường chứng khoán Thành phố New York (Mỹ)" +
                                                "(25/10/1929)";
                            dayEvent.EventColor = Color.Blue;
                            break;
                        case 27:
                            //Việt Nam: Ngày 27 tháng 10 năm 1967
                            dayEvent.EventDesc += "Ngày Quân giải phóng miền Nam mở chiến dịch Lộc Ninh (27/10/1967)" + Environment.NewLine
                                                + "Ngày thành lập Trường Cao đẳng Mỹ Thuật Đông Dương tại Hà Nội (27/10/1924)";
                            dayEvent.EventColor = Color.Blue;
                            break;
                        case 28:
                            //Thế giới:
                            dayEvent.EventDesc += "Ngày Tượng Nữ thần tự do đặt ở cảng New York khánh thành (28/10/1886)" + Environment.NewLine
                                + "Ngày thành lập Học viện Kỹ thuật Quân sự Việt Nam (28/10/1966)";
                            dayEvent.EventColor = Color.Blue;
                            break;
                        case 31://Ngày lễ Halloween
                            dayEvent.EventDesc += "Ngày lễ Halloween (Halloween day)";
                            dayEvent.EventColor = Color.Blue;
                            break;
                    }
                    break;
                // Solar November. The 20th sets Red and INPUBLIC, the 23rd Red only, and the 7th
                // and 28th Blue.
                case 11://Tháng 11
                    switch (day)
                    {
                        case 7:
                            //Thế giới
                            dayEvent.EventDesc += "Ngày Cách mạng tháng Mười Nga (7/11/1917)" + Environment.NewLine
                                            + "Ngày Tổ chức Thương mại Thế giới (WTO) kết nạp thành viên thứ 150" +
                                            " - Việt Nam (7/11/2006)";
                            dayEvent.EventColor = Color.Blue;
                            break;
                        // Red with INPUBLIC, replacing any lunar colour and type on this date.
                        case 20:
                            //Việt nam
                            dayEvent.EventDesc += "NGÀY HIẾN CHƯƠNG CÁC NHÀ GIÁO VIỆT NAM (20/11/1958)";
                            dayEvent.EventColor = Color.Red;
                            dayEvent.EventType = (int)TYPE_EVENT.INPUBLIC;
                            break;
                        case 23:
                            //Việt Nam
                            dayEvent.EventDesc += "Ngày thành lập Hội Chữ thập đỏ Việt Nam (23/11/1946)" + Environment.NewLine
                                                + "Ngày Nam Kỳ Khởi nghĩa (23/11/1940)";
                            dayEvent.EventColor = Color.Red;
                            break;
                        case 28://Việt Nam
                            dayEvent.EventDesc += "Ngày Lâm nghiệp Việt Nam";
                            dayEvent.EventColor = Color.Blue;
                            break;
                    }
                    break;
                // Solar December. The 22nd derives an anniversary count from the year, and the
                // 24th sets Red and IMPORTANT. The 23rd is a label with no effect.
                case 12:
                    switch (day)
                    {
                        case 1:
                            //Thế giới
                            dayEvent.EventDesc += "Ngày thế giới phòng chống AIDS";
                            dayEvent.EventColor = Color.Blue;
                            break;
                            
                        //VN
                        case 19:
                            dayEvent.EventDesc += "Phát lệnh toàn quốc kháng chiến (19/12/1946)";
                            dayEvent.EventColor = Color.Blue;
                            break;
                        case 20:
                            dayEvent.EventDesc += "Ngày thành lập Mặt trận dân tộc giải phóng miền Nam (20/12/1960)";
                            dayEvent.EventColor = Color.Blue;
                            break;
                        case 21:
                            dayEvent.EventDesc += "Ngày Truyền thống ngành Điện lực Việt Nam";
                            dayEvent.EventColor = Color.Blue;
                            break;
                        case 22:
                            // The anniversary count is dtDate.Year minus 1944, computed each time.
                            // For example, 22 December 2024 reads Kỷ niệm 80 năm, and the same day
                            // in 2030 reads 86. The number is joined into the string as a plain
                            // integer.
                            dayEvent.EventDesc += "Kỷ niệm " + (dtDate.Year - 1944) + " năm thành lập Quân đội nhân dân Việt nam (22/12/1944)";
                            dayEvent.EventColor = Color.Red;
                            break;
                        case 23:
                            break;
                        // Red with IMPORTANT; the text has a greeting as a second line joined with
                        // Environment.NewLine.
                        case 24:
                            dayEvent.EventDesc += "NGÀY LỄ GIÁNG SINH" + Environment.NewLine
                                                + "Chúc các bạn giáng sinh an lành";
                            dayEvent.EventColor = Color.Red;
                            // IMPORTANT replaces any type from the lunar branch for this day.
                            dayEvent.EventType = (int)TYPE_EVENT.IMPORTANT;
                            break;
                        //VN
                        case 25:
                            dayEvent.EventDesc += "Việt Nam Quốc dân Đảng thành lập ở Hà Nội (25/12/1927)";
                            dayEvent.EventColor = Color.Blue;
                            break;
                        //TG
                        case 26:
                            dayEvent.EventDesc += "Ngày trận sóng thần tấn công 7 nước Đông Á và Nam Á (26/12/2004)";
                            dayEvent.EventColor = Color.Blue;
                            break;
                        case 27:
                            dayEvent.EventDesc += "Ngày sinh Johannes Kepler, nhà thiên văn người Đức (27/12/1571)";
                            dayEvent.EventColor = Color.Blue;
                            break;
                        case 28://Việt Nam
                            dayEvent.EventDesc += "Đội tuyển bóng đá quốc gia Việt Nam lần đầu tiên đăng quang ngôi vô địch" +
                                                " tại giải vô địch bóng đá Đông Nam Á (28/12/2008)";
                            dayEvent.EventColor = Color.Blue;
                            break;
                        case 29://TG
                            dayEvent.EventDesc += "Ngày sinh Andrew Johnson, tổng thống Mỹ thứ 17 (29/12/1808)";
                            dayEvent.EventColor = Color.Blue;
                            break;
                        case 30://TG
                            dayEvent.EventDesc += "Ngày sinh Dmitri Kabalevsky, nhà soạn nhạc người Nga (30/12/1904)";
                            dayEvent.EventColor = Color.Blue;
                            break;

                    }
                    // Last branch of the solar switch. Right after it, TrimEnd('\n') strips the
                    // '\n' that ends every lunar text when no solar text was appended. Only '\n'
                    // characters at the very end are removed, and solar texts never end with one,
                    // so appended solar text keeps its last character.
                    break;
            }
            //xóa kí tự env ở cuối chuỗi
            dayEvent.EventDesc = dayEvent.EventDesc.TrimEnd('\n');
        }
        /// <summary>
        /// Returns the dayEvent field as the constructor left it. Nothing in this class changes it
        /// afterwards, so repeated calls give the same text, colour and type.
        /// </summary>
        public TypeEvent getEvent()
        {
            return dayEvent;
        }
    }
}
