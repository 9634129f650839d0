/*
 * Shows a borderless per-pixel-alpha panel that lists today's and tomorrow's events, painting
 * everything into a bitmap instead of using live child controls. On load it reads language strings
 * and ini settings and draws once. It then starts a background thread that every 4 seconds filters
 * the shared MainApp.gEventList into today and tomorrow arrays and redraws on the UI thread, and a
 * BackgroundWorker that periodically uploads local event changes and downloads new and changed
 * events from a server. Each redraw rebuilds lstLabelControl, which the mouse handlers hit-test
 * for tooltips and double-clicks, and it also checks whether an event popup is due in the current
 * minute.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Threading;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

using System.Net;
using DesktopCalendar.util;
using DesktopCalendar.bean;
using DesktopCalendar.db;

using System.Collections.Specialized;
using WindowMain;
using LunarDLL;
using System.Text;

namespace DesktopCalendar
{
	/// <summary>
	/// Summary description for FormScreenEvent.
	/// </summary>
    public class FormScreenEvent : PerPixelAlphaForm
	{
		/// <summary>
		/// Set from outside through setLoaded; OnMove saves the window position only while this is
		/// true, so moves made during startup don't overwrite the stored location.
		/// </summary>
		private bool mblnLoaded = false;
		/// <summary>
		/// Replaced as a whole by timeEventRun on its worker thread and read by drawForm and
		/// processMouseDoubleClick. Labels are added to lstLabelControl in this array's order,
		/// today's before tomorrow's, so list index i maps back to an event.
		/// </summary>
		private DateEvent[] mEventToday;
		private DateEvent[] mEventTomorrow;
		/// <summary>
		/// True from the first mouse move until the mouse leaves; drawForm draws the show/hide
		/// toggle image only while it is true.
		/// </summary>
		bool mblnMouseEnter;

		/// <summary>
		/// Event labels from the last drawForm, in display order; the "no event" placeholder labels
		/// are never added, so the count equals the number of events drawn.
		/// </summary>
		List<GlowLabel> lstLabelControl = new List<GlowLabel>();
		string strLunarShort = "";
		string strSolarShort = "";

		/// <summary>
		/// At most one tooltip window is in use; it is closed and set to null when the pointer
		/// moves to another target and recreated on demand.
		/// </summary>
		FormTooltip toolTipEvent = new FormTooltip();
		/// <summary>
		/// Current hover target: an index into lstLabelControl for an event label, 1000, 1001 or
		/// 1002 for the add, list and toggle buttons, or -1 for none; repeated mouse moves over the
		/// same target return early instead of reopening the tooltip.
		/// </summary>
		private int iLastMouseEnteringEvent = -1;
		private int iMaxTooltipHeight = 20;
		/// <summary>
		/// Recomputed for every event row in drawForm; tooltips for event labels are shown 20 px
		/// narrower than this.
		/// </summary>
		private int iMaxTooltipWidth = 10;

		/// <summary>
		/// Example: at 14:05 after events 12 and 17 popped up, the value is "14:05,12,17,".
		/// </summary>
		private string mstrLastShowTime = ""; // "HH:mm," then the ids of the events shown in that minute
		/// <summary>
		/// Persisted as EventList/Show; an empty or "1" value means shown, and processMouseClick
		/// writes "1" or "0".
		/// </summary>
		private bool mblnShowEvent = true;
		/// <summary>
		/// From EventList/DisplayHint; when false, event labels whose text fits get no generic hint
		/// tooltip, though truncated ones still show their full text.
		/// </summary>
		private bool mblnDisplayHintForEvent = true;
		/// <summary>
		/// Replaced by updateFont when custom fonts are enabled; used both for drawing rows and for
		/// measuring the ellipsis reserve.
		/// </summary>
		private System.Drawing.Font fntEvent = new Font("Tahoma", 11f, FontStyle.Regular, GraphicsUnit.Pixel, ((byte)(0)));
        private System.Drawing.Font fntDayInWeek = new Font("Tahoma", 12, FontStyle.Regular, GraphicsUnit.Pixel, ((byte)(0)));
        private GlowLabel lblTitle;
        private GlowLabel lblToday;
        private GlowLabel lblTomorrow;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		public FormScreenEvent()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
		}

		/// <summary>
		/// Counts 4-second worker ticks. Starting at -20, it takes 25 increments to reach 5, so the
		/// first sync runs about 100 s after load; after that it resets to 0 and syncs every sixth
		/// tick, about every 24 s.
		/// </summary>
		private int miSyncTickCount = -20;
		private System.ComponentModel.BackgroundWorker backgroundWorker = new System.ComponentModel.BackgroundWorker();
        
		/// <summary>
		/// Wires the mouse handlers, loads texts and settings, applies fonts, then draws once
		/// before starting the refresh thread and the sync worker, so the form is painted before
		/// any data arrives.
		/// </summary>
		private void FormScreenEvent_Load(object sender, System.EventArgs e)
		{
			MouseMove += new MouseEventHandler(this.OnMouseMove);
			MouseLeave += new EventHandler(this.OnMouseLeave);

			lblTitle.Font = new Font("Tahoma", 14, FontStyle.Bold, GraphicsUnit.Pixel, ((byte)(0)));
			lblTitle.Text = AppDictionary.getValue("FormScreenEvent.Title");
            lblTitle.Outlinable = true;
            lblTitle.OutLineWidth = 2;

			lblToday.Text = AppDictionary.getValue("FormScreenEvent.Today");
            lblToday.Outlinable = true;
            lblToday.OutLineWidth = 2;

			lblTomorrow.Text = AppDictionary.getValue("FormScreenEvent.Tomorrow");
            lblTomorrow.Outlinable = true;
            lblTomorrow.OutLineWidth = 2;

			strLunarShort = AppDictionary.getValue("Short.Lunar");
			strSolarShort = AppDictionary.getValue("Short.Solar");

			// Initial size only; drawForm later overwrites Height to fit the content.
			this.Height = 250;
			this.Width = 275;

			// The owner window is kept at the same size as this form, both here and after every
			// redraw.
			if (Owner != null)
			{
				Owner.Height = this.Height;
				Owner.Width = this.Width;
			}

			// An empty ini value counts as "1", so both settings default to on.
			string strShowEvent = AppUtil.getIniValue("EventList", "Show");
			if(strShowEvent.Equals("") || strShowEvent.Equals("1"))
				mblnShowEvent = true;
			else
				mblnShowEvent = false;

			strShowEvent = AppUtil.getIniValue("EventList", "DisplayHint");
			if(strShowEvent.Equals("") || strShowEvent.Equals("1"))
				mblnDisplayHintForEvent = true;
			else
				mblnDisplayHintForEvent = false;

            // Must run before the first drawForm so the first paint already uses the configured
            // fonts.
            updateFont();

			drawForm();
			// A background thread, so this endless loop does not keep the process alive when the
			// main window closes.
			new Thread(new ThreadStart(this.timeEventRun)) { IsBackground = true }.Start();

			backgroundWorker.DoWork += new System.ComponentModel.DoWorkEventHandler(backgroundWorker_DoWork);
			backgroundWorker.WorkerSupportsCancellation = true;
			backgroundWorker.WorkerReportsProgress = true;
			// DoWork runs on a thread-pool thread and loops until cancellation is requested.
			backgroundWorker.RunWorkerAsync();
		}

        /// <summary>
        /// Loads custom fonts from ApParamDao for the title, event rows and day headings. It
        /// returns early when Display/UseDefaultFont is empty or "1". Any conversion or lookup
        /// error is swallowed, so fonts applied before the failure stay in place.
        /// </summary>
        public void updateFont()
        {
            try
            {
                ApParamDao apParam = new ApParamDao();
                string strUseDefaultFont = apParam.getParam("Display", "UseDefaultFont");
                if (strUseDefaultFont.Equals("") || strUseDefaultFont.Equals("1")) return;

                System.Drawing.FontConverter fc = new System.Drawing.FontConverter();

                string fontItem = apParam.getParam("Event", "Title");
                Font fnt;
                // FontConverter parses a font description in invariant-culture form; a malformed
                // string throws and ends the method through the catch below.
                fnt = (Font)fc.ConvertFromInvariantString(fontItem);
                if (fnt != null) lblTitle.Font = fnt;

                string fontEvent = apParam.getParam("Event", "Content");
                fnt = (Font)fc.ConvertFromInvariantString(fontEvent);
                if (fnt != null) fntEvent = fnt;

                string fontDayInWeek = apParam.getParam("Event", "DayInWeek");
                fntDayInWeek = (Font)fc.ConvertFromInvariantString(fontDayInWeek);
                if (fntDayInWeek != null)
                {
                    lblToday.Font = fntDayInWeek;
                    lblTomorrow.Font = fntDayInWeek;
                }
            }
            catch (Exception exp)
            {
            }
        }

		/// <summary>
		/// Only the label texts change; because labels are painted into the bitmap, the new text
		/// appears on the next drawForm, at the latest on the next 4-second refresh.
		/// </summary>
		public void updateLanguage()
		{
			lblTitle.Text = AppDictionary.getValue("FormScreenEvent.Title");
			lblToday.Text = AppDictionary.getValue("FormScreenEvent.Today");
			lblTomorrow.Text = AppDictionary.getValue("FormScreenEvent.Tomorrow");
		}
		#region xu ly cac su kien
		/// <summary>
		/// Endless refresh loop on its own thread. Each pass rebuilds today's and tomorrow's event
		/// arrays from MainApp.gEventList, sorts them and redraws on the UI thread, then sleeps 4
		/// seconds; any exception is shown in a message box and the loop continues.
		/// </summary>
		private void timeEventRun()
		{
			while(true)
			{
				try
				{
					LunarDLL.LunarDate ld = DateUtil.getLunarDate();

					DateTime dt = DateTime.Today;
					VietDate today = new VietDate(dt);

					DateTime dtTomorrow = dt.AddDays(1);
					VietDate tomorrow = new VietDate(dtTomorrow);
					// Values are wrapped in commas so that IndexOf matches whole numbers only:
					// month 1 becomes ",1,", which is not found inside ",11,12," but is found in
					// ",1,2,3,".
					string strSolarMonth = "," + Convert.ToString(dt.Month) + ",";
                    // DayOfWeek counts Sunday as 0, so adding 1 gives 1 to 7 with Sunday as 1, the
                    // numbering the event day lists are matched against.
                    string strDaysOfWeek = "," + Convert.ToString(((int)dt.DayOfWeek + 1)) + ",";
					String strDayOfMonth = "," + Convert.ToString(dt.Day) + ",";

					string strSolarMonth2 = "," + Convert.ToString(dtTomorrow.Month) + ",";
                    string strDaysOfWeek2 = "," + Convert.ToString(((int)dtTomorrow.DayOfWeek + 1)) + ",";
					String strDayOfMonth2 = "," + Convert.ToString(dtTomorrow.Day) + ",";
					

					ArrayList alEventToday = new ArrayList();
					ArrayList alEventTomorrow = new ArrayList();
					
					string strLunarMonth = null;
					string strLunarDay = null;
					string strLunarMonth2 = null;
					string strLunarDay2 = null;
					for(int j=0; MainApp.gEventList != null && j<MainApp.gEventList.Count; j++)
					{
						DateEvent evtItem = (DateEvent)MainApp.gEventList[j];
						// Events with status 0 are skipped here; syncEvent treats them as
						// deletions.
						if(evtItem.intStatus == 0)
							continue;

						// Type 0 events match the solar month and day of month, while other types
						// match the lunar ones; the day-of-week test is solar in both branches.
						if(evtItem.intType == Convert.ToInt16(0))
						{
							// An event counts for a day only when the day lies inside its from/to
							// range and its month, weekday and date lists all contain that day's
							// values.
							if(evtItem.dtFromDate.compareTo(today) <= 0 && evtItem.dtToDate.compareTo(today) >= 0
								&& evtItem.strMonths.IndexOf(strSolarMonth) > -1
								&& evtItem.strDays.IndexOf(strDaysOfWeek) > -1
								&& evtItem.strDates.IndexOf(strDayOfMonth) > -1)
								alEventToday.Add(evtItem);

							if(evtItem.dtFromDate.compareTo(tomorrow) <= 0 && evtItem.dtToDate.compareTo(tomorrow) >= 0
								&& evtItem.strMonths.IndexOf(strSolarMonth2) > -1
								&& evtItem.strDays.IndexOf(strDaysOfWeek2) > -1
								&& evtItem.strDates.IndexOf(strDayOfMonth2) > -1)
								alEventTomorrow.Add(evtItem);
						}
						else
						{
							// Lunar values are computed only once per pass, and only if at least
							// one non-solar event exists.
							if(strLunarMonth == null)
							{
								DateTime ngay = DateTime.Today;
                                FakeDate lunar = ld.getLunarDate(ref ngay);

								strLunarMonth = String.Concat(",", Convert.ToInt32(lunar.fdMonth), ",");
								strLunarDay = String.Concat(",", lunar.fdDay, ",");

								DateTime ngay2 = DateTime.Today;
								ngay2 = ngay2.AddDays(1);
                                FakeDate lunar2 = ld.getLunarDate(ref ngay2);

								strLunarMonth2 = String.Concat(",", lunar2.fdMonth, ",");
								strLunarDay2 = String.Concat(",", lunar2.fdDay, ",");
							}

							if(evtItem.dtFromDate.compareTo(today) <= 0 && evtItem.dtToDate.compareTo(today) >= 0
								&& evtItem.strMonths.IndexOf(strLunarMonth) > -1
								&& evtItem.strDays.IndexOf(strDaysOfWeek) > -1
								&& evtItem.strDates.IndexOf(strLunarDay) > -1)
								alEventToday.Add(evtItem);

							if(evtItem.dtFromDate.compareTo(tomorrow) <= 0 && evtItem.dtToDate.compareTo(tomorrow) >= 0
								&& evtItem.strMonths.IndexOf(strLunarMonth2) > -1
								&& evtItem.strDays.IndexOf(strDaysOfWeek2) > -1
								&& evtItem.strDates.IndexOf(strLunarDay2) > -1)
								alEventTomorrow.Add(evtItem);
						}
					}

					// Assigning new arrays, rather than filling the old ones, means drawForm sees
					// either the complete old list or the complete new one.
					mEventToday = (DateEvent[])alEventToday.ToArray(typeof(DateEvent));
					Event.SortEvent(mEventToday);

					mEventTomorrow = (DateEvent[])alEventTomorrow.ToArray(typeof(DateEvent));
					Event.SortEvent(mEventTomorrow);

					// run the action in UI thread
					Invoke((MethodInvoker)delegate()
					{
						drawForm();
						drawForm();
					});
				}
				catch (Exception exp) { MessageBox.Show(exp.Message); }

				Thread.Sleep(4000);
			}
		}

		#endregion xu ly cac su kien

		/// <summary>
		/// Sync loop: syncEvent is called when the counter reaches 5, and cancellation is checked
		/// after each tick. Exceptions are logged and the loop keeps running.
		/// </summary>
		void backgroundWorker_DoWork(object sender, System.ComponentModel.DoWorkEventArgs e)
		{
			while (true)
			{
				try
				{
					if (miSyncTickCount == 5)
					{
						miSyncTickCount = 0;
						syncEvent();
					}
					else
						miSyncTickCount++;

					if (backgroundWorker.CancellationPending)
					{
						e.Cancel = true;
						break;
					}

					Thread.Sleep(4000);
				}
				catch (Exception exp)
				{
					AppUtil.setLogValue(DateTime.Today.ToString("yyyyMMddHHmmss"), exp.Message);
				}
			}
		}

		/// <summary>
		/// Returns without doing anything while the event list window is open (gblnEventList), when
		/// Security reports the product as not activated, or when no network is available.
		/// Otherwise it classifies every event, pushes local changes and then downloads server
		/// updates.
		/// </summary>
		private void syncEvent()
		{
			if(MainApp.gblnEventList) return;

			// The current time zone is compared with each event's stored zone; a different zone
			// forces an upload of that event.
			string strCurTimeZone = AppUtil.getTimeZone();

			if(!Security.isActivated()) return;

			if(!AppUtil.IsAvailableNetworkActive()) { return; }

			((MethodInvoker)delegate()
			{
				try 
				{
					License lic = Security.getLicenseInfo();

					StringBuilder strEventIds = new StringBuilder();
					StringBuilder strEventIds2 = new StringBuilder();
					// Four cases: a new local event (id -1, not deleted) is uploaded with "1"; a
					// known active event that has changed or is in another zone is uploaded with
					// "2"; a known deleted event is sent with "3" and removed locally; a known
					// unchanged active event is only listed.
					for(int i=0; i<MainApp.gEventList.Count; i++)
					{
						DateEvent evtItem = (DateEvent)MainApp.gEventList[i];
						if(evtItem.intEventId == -1 && evtItem.intStatus != 0)
						{
							// The id is appended after the upload call, so the list holds whatever
							// intEventId holds once syncEvent returns.
							FormEventUpdate.syncEvent(evtItem, "1", lic);
							strEventIds.Append(Convert.ToString(evtItem.intEventId));
							strEventIds.Append(",");
						}
						else if(evtItem.intEventId != -1 && evtItem.intStatus == 1
							&& (evtItem.intChanged == 1 || !strCurTimeZone.Equals(evtItem.strTimeZone)))
						{
							strEventIds.Append(Convert.ToString(evtItem.intEventId));
							strEventIds.Append(",");

							evtItem.strTimeZone = strCurTimeZone;
							FormEventUpdate.syncEvent(evtItem, "2", lic);
						}
						else if(evtItem.intEventId != -1 && evtItem.intStatus == 0)
						{
							FormEventUpdate.syncEvent(evtItem, "3", lic);
							Event.deleteEventSynced(evtItem);

							strEventIds.Append(evtItem.intEventId);
							strEventIds.Append(",");
						}
						else if(evtItem.intEventId != -1 && evtItem.intChanged == 0 && evtItem.intStatus == 1)
						{
							strEventIds.Append(evtItem.intEventId);
							strEventIds.Append(",");

							// strEventIds2 gets only the unchanged active events, which are the
							// ones the changed-event request asks about.
							strEventIds2.Append(evtItem.intEventId);
							strEventIds2.Append(",");
						}
					}

					// The new-event request gets every id handled in this pass, and the
					// changed-event request only the unchanged ones.
					downloadEvent(strEventIds.ToString(), lic.Email, lic.Isdn, lic.Mac);
					downloadChangedEvent(strEventIds2.ToString(), lic.Email, lic.Isdn, lic.Mac);
				}
				catch(Exception exp) { }
			})();
		}

		/// <summary>
		/// Posts the client's ids and the last sync time to the update endpoint, checks that the
		/// response is framed with this request's random id, parses event blocks and saves each one
		/// over the stored event. In-memory events with the same intEventId are then reloaded.
		/// </summary>
		private void downloadChangedEvent(string strEventIds, string email, string strIsdn, string strMac)
		{
			using (var webClient = new System.Net.WebClient())
			{
				var values = new System.Collections.Specialized.NameValueCollection();

				// Random request id from 0 to 9,999,999; the response is ignored unless it is
				// framed with this value.
				Random rd = new Random();
				string rid = Convert.ToString(rd.Next(0, 10000000));

				values["rid"] = rid;
				values["email"] = email;
				values["isdn"] = strIsdn;

				// Example: "12,17," becomes "12,17"; an empty list becomes "-1", so event_ids is
				// never sent empty.
				strEventIds = strEventIds.Trim(new char[]{','});
				if(strEventIds.Equals("")) strEventIds = "-1"; 

				values["event_ids"] = strEventIds;
				values["mac"] = strMac;

				// Stored by a last_sync_time line in an earlier response, which is handled further
				// down in this method.
				string strLastSyncTime = AppUtil.getIniValue("EventList", "Last_Sync_Time");
				values["last_sync_time"] = strLastSyncTime;

				System.Net.IWebProxy systemWebProxy = System.Net.WebRequest.GetSystemWebProxy();
				if (systemWebProxy != null)
					webClient.Proxy = systemWebProxy;

				string URI = AppUtil.getServerUrl("Event", "https://www.calendar-sync.example") + "/regapp/get_update_event.php";
				string result = "";
				// First attempt uses WebClient. On any exception the request is retried once with
				// HttpWebRequest; a second failure propagates to syncEvent's catch.
				try
				{
					webClient.Encoding = System.Text.Encoding.UTF8;
					byte[] response = webClient.UploadValues(URI, "POST", values);
					result = System.Text.Encoding.UTF8.GetString(response);

				}
				catch (Exception exp) { // do it again

					System.Net.WebRequest req = System.Net.WebRequest.Create(URI);
					req.Method = "POST";
					req.ContentType = "application/x-www-form-urlencoded";
					((HttpWebRequest)req).KeepAlive = false;
					if(systemWebProxy != null)
						req.Proxy = systemWebProxy;

					System.IO.Stream os = req.GetRequestStream();

					string strPostData = "";
					// Joins the pairs as key=value&key=value; the next line strips the trailing
					// "&".
					for(int ip = 0; ip<values.Count; ip++)
						strPostData = strPostData + values.GetKey(ip).ToString() + "=" + values.GetValues(ip)[0] + "&";

					strPostData = strPostData.Substring(0, strPostData.Length-1);
					byte[] bytes = System.Text.Encoding.UTF8.GetBytes(strPostData);

					os.Write(bytes, 0, bytes.Length);
					os.Close();

					System.IO.StreamReader sr = new System.IO.StreamReader(req.GetResponse().GetResponseStream(), System.Text.Encoding.UTF8);
					result = sr.ReadToEnd();
					sr.Close();
				}

				// Expected frame with rid 42: "42,1,DATA" + body + "42,1,END". The body must then
				// start with "42,", and every occurrence of "42," is removed from it. Any mismatch
				// returns with no changes made.
				string strRadomValue = rid + ",1,DATA";
				if(!result.StartsWith(strRadomValue)) return;
				result = result.Substring(strRadomValue.Length);

				strRadomValue = rid + ",1,END";
				if(!result.EndsWith(strRadomValue)) return;
				result = result.Substring(0, result.Length - strRadomValue.Length);

				if(result == "") return;
				
				strRadomValue = rid + ",";
				if(!result.StartsWith(strRadomValue)) return;
				result = result.Replace(strRadomValue, "");

				// "<br>" separators are turned into CRLF so the body splits into lines; empty
				// lines are dropped.
				result = result.Replace("<br>", "\r\n");

				string[] arrLine = result.Split(new string[]{"\r\n"}, StringSplitOptions.RemoveEmptyEntries);


				// The event block being filled; it is saved when the next header line arrives or
				// after the loop.
				DateEvent evtItem = null;
				string strLine = "";
				int iChangeTypePos = -1;
				LunarDLL.FontConverterClass fc = new LunarDLL.FontConverterClass();
				for(int i=0; i<arrLine.Length; i++)
				{
					strLine = arrLine[i];
					// A header line "[key]" starts a new block. The character after the first "="
					// in the key is the change type, which becomes intType. If the key has no "=",
					// IndexOf gives -1, so the first character is used. Any type other than 0 or 1
					// stops parsing.
					if(strLine.StartsWith("[") && strLine.EndsWith("]"))
					{
						int iLen = strLine.Length;
						string strKey = strLine.Substring(1, iLen - 2);
						iChangeTypePos = strKey.IndexOf("=") + 1;
						string strChangeType = strKey.Substring(iChangeTypePos, 1);
						if(!(strChangeType.Equals("0") || strChangeType.Equals("1")))
							break;

						// The previous block is saved before the new one replaces it.
						if(evtItem != null)
						{
							if(evtItem.intType != -1)
							{
								Event.updateEvent(evtItem);
								for(int j=0; j<MainApp.gEventList.Count; j++)
								{
									DateEvent evtItem2 = (DateEvent)MainApp.gEventList[j];
									if(evtItem2.intEventId == evtItem.intEventId) {
										Event.reloadEvent(evtItem2);
									}
								}
							}
						}

						evtItem = new DateEvent();
						evtItem.strKey = strKey;
						evtItem.intType = Convert.ToInt16(strChangeType);

						// Event.getEventParam is compared with "-1" for a missing value; a missing
						// time, date range, month, day or date list stops parsing, and the current
						// block is still passed to the check after the loop.
						string strParam = ";time=";
						string strValue = Event.getEventParam(strKey, strParam);
						if(strValue == "-1") break;
						evtItem.strTime = strValue;

						strParam = ";fromdate=";
						strValue = Event.getEventParam(strKey, strParam);
						if(strValue == "-1") break;
						evtItem.dtFromDate.setDate(strValue, evtItem.intType);

						strValue = Event.getEventParam(strKey, ";todate=");
						if(strValue == "-1") break;
						evtItem.dtToDate.setDate(strValue, evtItem.intType);

						strValue = Event.getEventParam(strKey, ";month=");
						if(strValue == "-1") break;
						// Comma-wrapped the same way timeEventRun expects, for example "1,15"
						// becomes ",1,15,".
						evtItem.strMonths = "," + strValue + ",";

						strValue = Event.getEventParam(strKey, ";day=");
						if(strValue == "-1") break;
						evtItem.strDays = "," + strValue + ",";

						strValue = Event.getEventParam(strKey, ";date=");
						if(strValue == "-1") break;
						evtItem.strDates = "," + strValue + ",";

						// A missing or empty repeat count defaults to 1 and a missing delay to 0,
						// which gives exactly one popup time in checkViewEventPopup.
						strValue = Event.getEventParam(strKey, ";repeat=");
						if(strValue == "-1" || strValue == "")
							evtItem.intRepeat = 1;
						else
							evtItem.intRepeat = Convert.ToInt16(strValue);

						strValue = Event.getEventParam(strKey, ";delay=");
						if(strValue == "-1" || strValue == "")
							evtItem.intDelayTime = 0;
						else
							evtItem.intDelayTime = Convert.ToInt16(strValue);
					}
					else if(strLine.IndexOf("=") > 0)
					{
						int iPos = strLine.IndexOf("=");
						string strEvtName = strLine.Substring(0, iPos);
						string strEvtValue = strLine.Substring(iPos + 1);

						if(strEvtName == "content")
						{
							// Literal backslash-n pairs sent by the server become real line
							// breaks.
							evtItem.strContent = strEvtValue.Replace("\\n", System.Environment.NewLine);
						}
						else if(strEvtName == "email" && strEvtValue == "1") evtItem.blnEmail = true;
						else if(strEvtName == "email_list" && strEvtValue != "") evtItem.strEmail = strEvtValue;
						else if(strEvtName == "eventid" && strEvtValue != "")
						{
							// An eventid line marks the block as synced and sets its server id.
							evtItem.blnSync = true;
							evtItem.intEventId = Convert.ToInt32(strEvtValue);
						}
						else if(strEvtName == "icon") evtItem.intIcon = Convert.ToInt16(strEvtValue);
						else if(strEvtName == "send_sms" && strEvtValue == "1") evtItem.blnMobile = true;
						else if(strEvtName == "number_list" && strEvtValue != "") evtItem.strMobile = strEvtValue;
						else if(strEvtName == "editable" && strEvtValue != "") { evtItem.editable = strEvtValue.Equals("1") ? 1 : 0; }
						else if(strEvtName == "time_zone" && strEvtValue != "") {
							evtItem.strTimeZone = strEvtValue;
						}
						else if(strEvtName == "last_sync_time" && strEvtValue != "")
						{
							// The new sync time is saved for the next request, and parsing stops,
							// so any later lines are ignored.
							AppUtil.setIniValue("EventList", "Last_Sync_Time", strEvtValue);
							break;
						}
					}
				}

				// The last block is saved only when its ID member is -1.
				if(evtItem != null && evtItem.ID == -1)
				{
					Event.updateEvent(evtItem);
					for(int i=0; i<MainApp.gEventList.Count; i++)
					{
						DateEvent evtItem2 = (DateEvent)MainApp.gEventList[i];
						if(evtItem2.intEventId == evtItem.intEventId) {
							Event.reloadEvent(evtItem2);
						}
					}
				}
			}
		}

		/// <summary>
		/// Same request and framing as downloadChangedEvent but against the new-event endpoint and
		/// without last_sync_time. Each parsed block is written with Event.writeEvent and appended
		/// to MainApp.gEventList unless its intType is -1.
		/// </summary>
		private void downloadEvent(string strEventIds, string email, string strIsdn, string strMac)
		{
			using (var webClient = new System.Net.WebClient())
			{
				var values = new System.Collections.Specialized.NameValueCollection();

				Random rd = new Random();
				string rid = Convert.ToString(rd.Next(0, 10000000));

				values["rid"] = rid;
				values["email"] = email;
				values["isdn"] = strIsdn;

				strEventIds = strEventIds.Trim(new char[]{','});
				if(strEventIds.Equals("")) strEventIds = "-1"; 

				values["event_ids"] = strEventIds;
				values["mac"] = strMac;
				
				System.Net.IWebProxy systemWebProxy = System.Net.WebRequest.GetSystemWebProxy();
				if (systemWebProxy != null)
					webClient.Proxy = systemWebProxy;

				string URI = AppUtil.getServerUrl("Event", "https://www.calendar-sync.example") + "/regapp/get_new_event.php";
				string result = "";
				try
				{
					webClient.Encoding = System.Text.Encoding.UTF8;
					byte[] response = webClient.UploadValues(URI, "POST", values);
					result = System.Text.Encoding.UTF8.GetString(response);

				}
				catch (Exception exp) { // do it again

					System.Net.WebRequest req = System.Net.WebRequest.Create(URI);
					req.Method = "POST";
					req.ContentType = "application/x-www-form-urlencoded";
                    ((HttpWebRequest)req).KeepAlive = false;
					if(systemWebProxy != null)
						req.Proxy = systemWebProxy;

					System.IO.Stream os = req.GetRequestStream();

					string strPostData = "";
					for(int ip = 0; ip<values.Count; ip++)
						strPostData = strPostData + values.GetKey(ip).ToString() + "=" + values.GetValues(ip)[0] + "&";

					strPostData = strPostData.Substring(0, strPostData.Length-1);
					byte[] bytes = System.Text.Encoding.UTF8.GetBytes(strPostData);

					os.Write(bytes, 0, bytes.Length);
					os.Close();

					System.IO.StreamReader sr = new System.IO.StreamReader(req.GetResponse().GetResponseStream(),
						System.Text.Encoding.UTF8);

					result = sr.ReadToEnd();
					sr.Close();
				}

				string strRadomValue = rid + ",1,DATA";
				if(!result.StartsWith(strRadomValue)) return;
				result = result.Substring(strRadomValue.Length);

				strRadomValue = rid + ",1,END";
				if(!result.EndsWith(strRadomValue)) return;
				result = result.Substring(0, result.Length - strRadomValue.Length);

				if(result == "") return;

				strRadomValue = rid + ",";
				if(!result.StartsWith(strRadomValue)) return;
				result = result.Replace(strRadomValue, "");

				result = result.Replace("<br>", "\r\n");

				string[] arrLine = result.Split(new string[]{"\r\n"}, StringSplitOptions.RemoveEmptyEntries);


				DateEvent evtItem = null;
				string strLine = "";
				int iChangeTypePos = -1;
				int size = MainApp.gEventList.Count;

				LunarDLL.FontConverterClass fc = new LunarDLL.FontConverterClass();
				for(int i=0; i<arrLine.Length; i++)
				{
					strLine = arrLine[i];
					if(strLine.StartsWith("[") && strLine.EndsWith("]"))
					{
						int iLen = strLine.Length;
						string strKey = strLine.Substring(1, iLen - 2);
						iChangeTypePos = strKey.IndexOf("=") + 1;
						string strChangeType = strKey.Substring(iChangeTypePos, 1);
						if(!(strChangeType.Equals("0") || strChangeType.Equals("1")))
							break;

						if(evtItem != null)
						{
							// The block is written to storage even when it is not added to the
							// in-memory list.
							Event.writeEvent(evtItem);
							if(evtItem.intType != -1)
							{
								MainApp.gEventList.Add(evtItem);
							}
						}

						size ++;
						evtItem = new DateEvent();
						evtItem.strKey = strKey;
						evtItem.intType = Convert.ToInt16(strChangeType);

						string strParam = ";time=";
						string strValue = Event.getEventParam(strKey, strParam);
						if(strValue == "-1") break;
						evtItem.strTime = strValue;

						strParam = ";fromdate=";
						strValue = Event.getEventParam(strKey, strParam);
						if(strValue == "-1") break;
						evtItem.dtFromDate.setDate(strValue, evtItem.intType);

						strValue = Event.getEventParam(strKey, ";todate=");
						if(strValue == "-1") break;
						evtItem.dtToDate.setDate(strValue, evtItem.intType);

						strValue = Event.getEventParam(strKey, ";month=");
						if(strValue == "-1") break;
						evtItem.strMonths = "," + strValue + ",";

						strValue = Event.getEventParam(strKey, ";day=");
						if(strValue == "-1") break;
						evtItem.strDays = "," + strValue + ",";

						strValue = Event.getEventParam(strKey, ";date=");
						if(strValue == "-1") break;
						evtItem.strDates = "," + strValue + ",";

						strValue = Event.getEventParam(strKey, ";repeat=");
						if(strValue == "-1" || strValue == "")
							evtItem.intRepeat = 1;
						else
							evtItem.intRepeat = Convert.ToInt16(strValue);

						strValue = Event.getEventParam(strKey, ";delay=");
						if(strValue == "-1" || strValue == "")
							evtItem.intDelayTime = 0;
						else
							evtItem.intDelayTime = Convert.ToInt16(strValue);
					}
					else if(strLine.IndexOf("=") > 0)
					{
						int iPos = strLine.IndexOf("=");
						string strEvtName = strLine.Substring(0, iPos);
						string strEvtValue = strLine.Substring(iPos + 1);

						if(strEvtName == "content")
						{
							evtItem.strContent = strEvtValue.Replace("\\n", System.Environment.NewLine);
						}
						else if(strEvtName == "email" && strEvtValue == "1") evtItem.blnEmail = true;
						else if(strEvtName == "email_list" && strEvtValue != "") evtItem.strEmail = strEvtValue;
						else if(strEvtName == "eventid" && strEvtValue != "") 
						{
							evtItem.blnSync = true;
							evtItem.intEventId = Convert.ToInt32(strEvtValue);
						}
						else if(strEvtName == "icon") evtItem.intIcon = Convert.ToInt16(strEvtValue);
						else if(strEvtName == "send_sms" && strEvtValue == "1") evtItem.blnMobile = true;
						else if(strEvtName == "number_list" && strEvtValue != "") evtItem.strMobile = strEvtValue;
						else if(strEvtName == "editable" && strEvtValue != "") { evtItem.editable = strEvtValue.Equals("1") ? 1 : 0; }
						else if(strEvtName == "time_zone" && strEvtValue != "") { evtItem.strTimeZone = strEvtValue; }
					}
				}

				if(evtItem != null && evtItem.ID == -1)
				{
					Event.writeEvent(evtItem);
					if(evtItem.intType != -1)
					{
						MainApp.gEventList.Add(evtItem);
					}
				}
			}
		}
		#region Utility Functions
		/// <summary>
		/// Repaints the whole form into the bitmap from initGraphics: header, buttons, title, then
		/// today's and tomorrow's rows when events are shown. It then fits the height to the
		/// content and pushes the bitmap to the window. It is called from the UI thread by the
		/// refresh loop and by the mouse handlers.
		/// </summary>
		public void drawForm()
		{
			Graphics g = initGraphics();

			drawHeader(g);

			SizeF s = g.MeasureString("A", fntEvent);
			// Vertical space taken by a day heading: measured text height plus 5 px.
			int iDayInWeek = (int)s.Height + 5;

			#region Draw Button
			// Button images sit at fixed spots (plus at Width-25,10, list at Width-50,10, toggle
			// at 66,8); the hit rectangles in processMouseEnter and processMouseClick must match
			// them.
			Bitmap bmpPlus = Properties.Resources.plus;
			g.DrawImage(bmpPlus, this.Width - 25, 10);
			Bitmap bmpList = Properties.Resources.list_event;
			g.DrawImage(bmpList, this.Width - 50, 10);
			Bitmap bmpHide = null;
			if(mblnMouseEnter)
			{
				if(mblnShowEvent)
					bmpHide = Properties.Resources.ball_up_triangle;
				else
					bmpHide = Properties.Resources.ball_down_triangle;
				bmpHide = new Bitmap(bmpHide, 12, 12);
				g.DrawImage(bmpHide, 66, 8);
			}
			#endregion Draw Button

			int ix = lblToday.Left + 10;
			float iy = lblToday.Top + iDayInWeek;

			lblTitle.OnPaint(g);

			if(mblnShowEvent)
			{
				// Width reserved so an appended "..." still fits after the first wrapped line.
				float f = g.MeasureString("   ...", fntEvent).Width;

				Color clrEventDate = AppUtil.stringToColor2(AppUtil.getIniValue("Color", "Event.Date"));
				Color clrEvent = AppUtil.stringToColor2(AppUtil.getIniValue("Color", "Event.Content"));

				lblToday.ForeColor = clrEventDate;
				// The label list is cleared only here, right before today's labels are rebuilt.
				lblToday.OnPaint(g);	lstLabelControl.Clear();

				if(mEventToday != null && mEventToday.Length > 0)
				{
					for(int i=0; i<mEventToday.Length; i++)
					{
						DateEvent evtItem = mEventToday[i];
						GlowLabel ctlLabel = new GlowLabel(this);
						ctlLabel.Font = fntEvent;
						ctlLabel.SpaceAfterLine = 1;

						// Icon resources are looked up by name, so intIcon 3 loads "icon3", scaled
						// to 15x15.
						Bitmap bmpIcon = (Bitmap)Properties.Resources.ResourceManager.GetObject("icon" + evtItem.intIcon);
						bmpIcon = new Bitmap(bmpIcon, 15, 15);
						g.DrawImage(bmpIcon, ix, iy);

						ctlLabel.ForeColor = clrEvent;
						ctlLabel.Location = new Point(ix + 20, (int)iy);
						ctlLabel.TextRenderingHint = System.Drawing.Text.TextRenderingHint.AntiAliasGridFit;

						iMaxTooltipWidth = this.ClientSize.Width - ix - 5;
						ctlLabel.Size = new System.Drawing.Size(iMaxTooltipWidth, 15);
						if(evtItem.intType == 0)
							ctlLabel.Text = evtItem.strTime + " " + evtItem.strContent;
						else
							ctlLabel.Text = evtItem.strTime + " " + evtItem.strContent;

						ctlLabel.Value = ctlLabel.Text;
						// The text is wrapped to the label width minus the ellipsis reserve; only
						// the first line is shown, with "..." added when there are more.
						// processMouseEnter relies on that suffix to choose between a full-text
						// tooltip and a generic hint.
						string[] arrLine = StringUtil.getLines((string)ctlLabel.Value, g, ctlLabel.Font, ctlLabel.Width - f - 10);
						ctlLabel.Text = arrLine[0];
						if(arrLine.Length > 1)
							ctlLabel.Text += "...";
						
						if(!ctlLabel.Text.EndsWith("...") && arrLine.Length > 1)
							ctlLabel.Text += "...";

						ctlLabel.OnPaint(g);
						// Rows are stacked using each label's needed height plus a 2 px gap.
						iy += ctlLabel.getNeededHeight() + 2;

						lstLabelControl.Add(ctlLabel);

						// Popups are checked only for today's events, and only while events are
						// shown, because this runs during drawing.
						checkViewEventPopup(evtItem, ctlLabel);
					}
				}
				else
				{
					GlowLabel ctlLabel = new GlowLabel(this);
					ctlLabel.Font = fntEvent;
					ctlLabel.ForeColor = clrEvent;
					ctlLabel.Location = new Point(ix + 20, (int)iy);
					ctlLabel.TextRenderingHint = System.Drawing.Text.TextRenderingHint.AntiAliasGridFit;
					ctlLabel.Size = new System.Drawing.Size(this.Width - ix - 25, 15);
					ctlLabel.Text = AppDictionary.getValue("FormScreenEvent.NoEvent");
					ctlLabel.OnPaint(g);

					iy += ctlLabel.getNeededHeight();
				}

				// The tomorrow heading is moved to just below the last row of today's events.
				lblTomorrow.Top = (int)iy;
				lblTomorrow.ForeColor = clrEventDate;
				lblTomorrow.OnPaint(g);
				iy += iDayInWeek;

				if(mEventTomorrow != null && mEventTomorrow.Length > 0)
				{
					for(int i=0; i<mEventTomorrow.Length; i++)
					{
						DateEvent evtItem = mEventTomorrow[i];
						GlowLabel ctlLabel = new GlowLabel(this);
						ctlLabel.Font = fntEvent;
						ctlLabel.SpaceAfterLine = 1;

						Bitmap bmpIcon = (Bitmap)Properties.Resources.ResourceManager.GetObject("icon" + evtItem.intIcon);
						bmpIcon = new Bitmap(bmpIcon, 15, 15);
						g.DrawImage(bmpIcon, ix, iy);

						ctlLabel.ForeColor = clrEvent;
						ctlLabel.Location = new Point(ix + 20, (int)iy);
						ctlLabel.TextRenderingHint = System.Drawing.Text.TextRenderingHint.AntiAliasGridFit;

						iMaxTooltipWidth = this.Width - ix - 5;
						ctlLabel.Size = new System.Drawing.Size(iMaxTooltipWidth, 15);
						if(evtItem.intType == 0)
							ctlLabel.Text = evtItem.strTime + " " + evtItem.strContent;
						else
							ctlLabel.Text = evtItem.strTime + " " + evtItem.strContent;

						ctlLabel.Value = ctlLabel.Text;
						string[] arrLine = StringUtil.getLines((string)ctlLabel.Value, g, ctlLabel.Font, ctlLabel.Width - f);
						ctlLabel.Text = arrLine[0];
						if(arrLine.Length > 1)
							ctlLabel.Text += "...";

						if(!ctlLabel.Text.EndsWith("...") && arrLine.Length > 1)
							ctlLabel.Text += "...";

						ctlLabel.OnPaint(g);
						iy += ctlLabel.getNeededHeight() + 2;

						lstLabelControl.Add(ctlLabel);
					}
				}
				else
				{
					GlowLabel ctlLabel = new GlowLabel(this);
					ctlLabel.Font = fntEvent;
					ctlLabel.ForeColor = clrEvent;
					ctlLabel.Location = new Point(ix + 20, (int)iy);
					ctlLabel.TextRenderingHint = System.Drawing.Text.TextRenderingHint.AntiAliasGridFit;
					ctlLabel.Size = new System.Drawing.Size(this.Width - ix - 25, 15);
					ctlLabel.Text = AppDictionary.getValue("FormScreenEvent.NoEvent");
					ctlLabel.OnPaint(g);
					
					iy += ctlLabel.getNeededHeight();
				}

				// 20 px bottom margin under tomorrow's rows.
				iy += 20;
			}
			// With events hidden, iy is still lblToday.Top + iDayInWeek; for example, with a 13 px
			// line height that is 35 + 18 = 53 px.
			this.Height = (int)iy;
			if(Owner != null)
			Owner.Height = this.Height;

			// Opacity (0 to 1) is scaled to a 0 to 255 alpha, so 0.8 gives 204.
			SetBitmap(faceBitmap, (Byte)(255*Opacity));
		}

		/// <summary>
		/// Opens a popup when the event's time, or one of its repeats, falls in the current minute.
		/// Example: strTime "09:00", intRepeat 3 and intDelayTime 5 test 09:00, 09:05 and 09:10.
		/// strTime needs hour and minute separated by ":", otherwise parsing throws into drawForm's
		/// caller.
		/// </summary>
		private void checkViewEventPopup(DateEvent evt, GlowLabel lbl)
		{
				string strTimeNow = DateTime.Now.ToString("HH:mm");
				// A new minute resets the record; for example "14:04,12," becomes "14:05,".
				if(!mstrLastShowTime.StartsWith(strTimeNow)) mstrLastShowTime = strTimeNow + ",";
				
				DateTime dtTime = DateTime.Today;
				string[] arr = evt.strTime.Split(new char[]{':'});
				dtTime = dtTime.AddHours(short.Parse(arr[0]));
				dtTime = dtTime.AddMinutes(short.Parse(arr[1]));

				for(int i=0; i<evt.intRepeat; i++)
				{
					// drawForm runs many times per minute, so an ID already recorded for this
					// minute ends the check and prevents a second popup.
					if(mstrLastShowTime.IndexOf("," + evt.ID + ",") > -1) { return; }
					if(dtTime.ToString("HH:mm") == strTimeNow)
					{
						mstrLastShowTime += evt.ID + ",";

						FormEventPopup frm = new FormEventPopup();
						frm.setContent(evt.strContent);
						frm.setCategoryId(evt.intIcon);
						frm.Show();
					}

					dtTime = dtTime.AddMinutes(evt.intDelayTime);
				}
		}

		#endregion Utility Functions

		#region event handlers
		private void OnMouseMove(object sender, MouseEventArgs e)
		{
			processMouseEnter(e);
		}

		/// <summary>
		/// On the first move it sets the hover flag and redraws so the toggle appears. It then
		/// hit-tests the add, list and toggle buttons (targets 1000 to 1002), then each event
		/// label, and shows one tooltip for whichever is under the pointer.
		/// </summary>
		public void processMouseEnter(MouseEventArgs e)
		{
			if(mblnMouseEnter == false)
			{
				mblnMouseEnter = true;
				drawForm();
			}

			int mouseX = e.X; // X Location of the mouse
			int mouseY = e.Y; // Y Location of the mouse

			if((this.Width - 25 < mouseX && mouseX < this.Width - 15) && (10 < mouseY && mouseY < 30))
			{
				// Staying over the same target does nothing, so the tooltip is not reopened on
				// every mouse move.
				if(iLastMouseEnteringEvent == 1000) { return; }
				showTooltipForButton(mouseX, mouseY, AppDictionary.getValue("FormEventAdvanceParam.btnAddEvent"), 1000);
			}
			else if((this.Width - 50 < mouseX && mouseX < this.Width - 40) && (10 < mouseY && mouseY < 30))
			{
				if(iLastMouseEnteringEvent == 1001) { return; }
				showTooltipForButton(mouseX, mouseY, AppDictionary.getValue("FormEventAdvanceParam.btnListEvent"), 1001);
			}
			else if((66 < mouseX && mouseX < 80) && (6 < mouseY && mouseY < 16))
			{
				if(iLastMouseEnteringEvent == 1002) { return; }
				if(mblnShowEvent)
					showTooltipForButton(mouseX, mouseY, AppDictionary.getValue("FormScreenEvent.btnHideEvent"), 1002);
				else
					showTooltipForButton(mouseX, mouseY, AppDictionary.getValue("FormScreenEvent.btnShowEvent"), 1002);
			}
			else
			{
				for(int i=0; i<lstLabelControl.Count; i++)
				{
					GlowLabel ctlLabel = lstLabelControl[i];
					if(ctlLabel.Left < mouseX && mouseX < ctlLabel.Left + ctlLabel.Width
						&& ctlLabel.Top < mouseY && mouseY < ctlLabel.Top + ctlLabel.getNeededHeight())
					{
						if(iLastMouseEnteringEvent == i) { return; }
						iLastMouseEnteringEvent = i;
						if(toolTipEvent != null && toolTipEvent.Visible)
						{
							toolTipEvent.Close();
							toolTipEvent = null;
						}

						if(toolTipEvent == null)
							toolTipEvent = new FormTooltip();

						// A label without "..." shows its full text already, so it only gets the
						// generic hint, and only when DisplayHint is on.
						if(!ctlLabel.Text.EndsWith("..."))
						{
							if(mblnDisplayHintForEvent)
								Invoke((MethodInvoker)delegate()
								{
									toolTipEvent.showTooltip(
										AppDictionary.getValue("FormScreenEvent.lblEvent.Tooltip"), 
										new Point(this.Left + ctlLabel.Left, this.Top + ctlLabel.Top + (int)ctlLabel.getNeededHeight()), iMaxTooltipWidth - 20, 700, ContentAlignment.TopCenter);
								});
						}
						else
						{
							// A truncated label shows the full stored text; the last argument
							// grows with the line count, so 3 lines pass 4500.
							Graphics g = Graphics.FromImage(faceBitmap);
							string[] strLines = 
								StringUtil.getLines((string)ctlLabel.Value, g, ctlLabel.Font, ctlLabel.Width);

							Invoke((MethodInvoker)delegate()
							{
								toolTipEvent.showTooltip((string)ctlLabel.Value,
									new Point(this.Left + ctlLabel.Left, this.Top + ctlLabel.Top + (int)ctlLabel.getNeededHeight()), iMaxTooltipWidth - 20, 1500 * strLines.Length);
							});
						}
						return;
					}
				}

				// The pointer is over no target, so any tooltip is closed and the hover target is
				// reset.
				if(toolTipEvent != null && toolTipEvent.Visible)
				{
					toolTipEvent.Close();
					toolTipEvent = null;
				}
				iLastMouseEnteringEvent = -1;
			}
		}

		private void OnMouseLeave(object sender, System.EventArgs e)
		{
			processMouseLeave(e);
		}

		/// <summary>
		/// Hien thi tooltip cho cac nut chuc nang: Them su kien, mo danh sach su kien, an/hien su kien
		/// </summary>
		/// <param name="iX">Toa do x cua chuot</param>
		/// <param name="iY">Toa do y cua chuot</param>
		/// <param name="strTooltip">Chuoi tooltip</param>
		/// <param name="Id">Ma tooltip</param>
		private void showTooltipForButton(int iX, int iY, string strTooltip, int Id)
		{
			// The tooltip is centred on the pointer and placed 10 px below it; for a pointer at x
			// 200 and text 60 px wide, it starts at x 170 relative to the form.
			if(iLastMouseEnteringEvent == Id) { return; }
			iLastMouseEnteringEvent = Id;
			if(toolTipEvent != null && toolTipEvent.Visible)
			{
				toolTipEvent.Close();
				toolTipEvent = null;
			}

			if(toolTipEvent == null)
				toolTipEvent = new FormTooltip();

			Invoke((MethodInvoker)delegate()
			{
				Graphics g = Graphics.FromImage(faceBitmap);

				string strTip = strTooltip;
				// The tooltip height and width come from measuring the text in the tooltip's own
				// font.
				SizeF s = g.MeasureString(strTip, toolTipEvent.Font);
				toolTipEvent.Height = (int)s.Height;
				toolTipEvent.showTooltip(strTip, new Point((int)(this.Left + iX - s.Width / 2), this.Top + iY + 10), (int)s.Width + 5, 1000, ContentAlignment.TopCenter);
			});
        }

		/// <summary>
		/// Clears the hover flag and redraws, which removes the toggle image, and closes any open
		/// tooltip.
		/// </summary>
		public void processMouseLeave(EventArgs e)
		{
			mblnMouseEnter = false;
			if(toolTipEvent != null && toolTipEvent.Visible)
			{
				toolTipEvent.Close();
				toolTipEvent = null;
			}

			drawForm();
		}

		/// <summary>
		/// The add button opens the event list owned by frmSystem and starts adding an event, and
		/// the list button opens the schedule; both return true. The toggle flips and saves whether
		/// events are shown, redraws, and returns false, as do clicks elsewhere.
		/// </summary>
		public bool processMouseClick(MouseEventArgs e)
		{
			int mouseX = e.X; // X Location of the mouse
			int mouseY = e.Y; // Y Location of the mouse

			if((this.Width - 25 < mouseX && mouseX < this.Width - 15) && (10 < mouseY && mouseY < 30))
			{
				FormEventList frm = new FormEventList();
				frm.Show(WindowMain.Program.frmSystem);
                frm.btnAdd_Click(null, null);

				return true;
			}
			else if((this.Width - 50 < mouseX && mouseX < this.Width - 40) && (10 < mouseY && mouseY < 30))
			{
				WindowMain.Program.frmSystem.mnuSchedule_Click(null, null);

				return true;
			}
			else if((66 < mouseX && mouseX < 80) && (6 < mouseY && mouseY < 18))
			{
				mblnShowEvent = !mblnShowEvent;

				AppUtil.setIniValue("EventList", "Show", mblnShowEvent == true ? "1" : "0");
				drawForm();
				drawForm();
			}

			return false;
		}

		public override void onMouseDoubleClick(MouseEventArgs e)
		{
			processMouseDoubleClick(e);
		}
		/// <summary>
		/// Opens the event list scrolled to the double-clicked event. Labels before
		/// mEventToday.Length belong to today; with 2 events today, label 3 maps to
		/// mEventTomorrow[1]. Setting gblnEventList blocks a second window and also pauses
		/// syncEvent.
		/// </summary>
		public void processMouseDoubleClick(MouseEventArgs e)
		{
			int mouseX = e.X; // X Location of the mouse
			int mouseY = e.Y; // Y Location of the mouse

			for(int i=0; i<lstLabelControl.Count; i++)
			{
				GlowLabel ctlLabel = lstLabelControl[i];
				if(ctlLabel.Left < mouseX && mouseX < ctlLabel.Left + ctlLabel.Width
					&& ctlLabel.Top < mouseY && mouseY < ctlLabel.Top + ctlLabel.getNeededHeight())
				{
					if(MainApp.gblnEventList == true) { return; }
					MainApp.gblnEventList = true;

					FormEventList frm = new FormEventList();
					frm.Show();

					if(i < mEventToday.Length)
						frm.scrollToEvent(mEventToday[i].ID);
					else
						frm.scrollToEvent(mEventTomorrow[i - mEventToday.Length].ID);

					return;
				}
			}
		}

		public void setLoaded(bool value)
		{
			mblnLoaded = value;
		}

		public bool isLoaded()
		{
			return mblnLoaded;
		}

		#endregion event handlers
		
		#region implemented members
		public override bool onMouseClick(MouseEventArgs e)
		{
			return processMouseClick(e);
		}
		#endregion implemented members
        #region save location
        /// <summary>
        /// After loading, every move is saved to Location/ScreenEvent.Left and Top in the ini file;
        /// any write error is ignored.
        /// </summary>
        protected override void OnMove(EventArgs e)
        {
            base.OnMove(e);
            try
            {
                if (mblnLoaded)
                {
                    AppUtil.setIniValue("Location", "ScreenEvent.Left", Convert.ToString(Left));
                    AppUtil.setIniValue("Location", "ScreenEvent.Top", Convert.ToString(Top));
                }
            }
            catch { }
        }
        #endregion save location
        /// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Only the designer container is disposed here before the base class cleans up.
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
        {
            this.lblTitle = new DesktopCalendar.GlowLabel(this);
			this.lblToday = new DesktopCalendar.GlowLabel(this);
			this.lblTomorrow = new DesktopCalendar.GlowLabel(this);
            this.SuspendLayout();
			// 
			// this
			// 
			this.Font = new System.Drawing.Font("Tahoma", 9f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			// 
			// lblTitle
			// 
            this.lblTitle.Location = new System.Drawing.Point(5, 5);
            this.lblTitle.Size = new System.Drawing.Size(123, 23);
			lblTitle.Font = this.Font;
			lblTitle.TextRenderingHint = System.Drawing.Text.TextRenderingHint.AntiAlias;

			// 
			// lblToday
			// 
			this.lblToday.Location = new System.Drawing.Point(5, 35);
			this.lblToday.Size = new System.Drawing.Size(315, 21);
			this.lblToday.ForeColor = System.Drawing.Color.Yellow;
			this.lblToday.Font = new System.Drawing.Font("Tahoma", 12f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((System.Byte)(0)));
            
            this.lblToday.TextRenderingHint = System.Drawing.Text.TextRenderingHint.AntiAlias;
			this.lblToday.Text = "Today";
			// 
			// lblTomorrow
			// 
			this.lblTomorrow.Location = new System.Drawing.Point(5, 116);
			this.lblTomorrow.Size = new System.Drawing.Size(314, 19);
			this.lblTomorrow.Font = this.lblToday.Font;
			this.lblTomorrow.ForeColor = System.Drawing.Color.Yellow;
			this.lblTomorrow.TextRenderingHint = System.Drawing.Text.TextRenderingHint.AntiAlias;
			this.lblTomorrow.Text = "Tomorrow";
			// 
			// FormScreenEvent
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(10F, 23F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
			this.ClientSize = new System.Drawing.Size(250, 275);
			this.ControlBox = false;
            this.Width = 250;
            this.Height = 275;
			this.Name = "FormScreenEvent";
			this.ShowInTaskbar = false;
			this.ShowIcon = false;
			this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Show;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Load += new System.EventHandler(this.FormScreenEvent_Load);
			this.ResumeLayout(false);
        }

        private void bk()
        {
            drawForm();
            drawForm();
        }
        #endregion Windows Form Designer generated code

    }
}
