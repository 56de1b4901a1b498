/*
 * Unit tests that drive the shared Windows Forms controls by setting properties or calling their
 * hooks, then asserting what reads back. Each fact builds its own controls inside using blocks, so
 * no state passes between facts. SortedFirstColumn and Eastern are the only helpers shared by
 * several facts. The time zone facts build TIME_ZONE_INFORMATION structs by hand, so the daylight
 * rules under test come from the struct and not from the machine's zone.
 */
using System;
using System.Globalization;
using System.Windows.Forms;
using GraphicControls.Controls.Buttons;
using GraphicControls.Controls.ComboBoxes.ComboBoxFlat;
using GraphicControls.Controls.IPAddressCtrl;
using GraphicControls.Controls.Misc;
using GraphicControls.Controls.PELBETRO_Specific.Main_Form;
using GraphicControls.Controls.TextBoxes;
using GraphicControls.Win32;
using Xunit;

namespace Tests
{
	public class CommonControlsTests
	{
		[Fact]
		public void IpAddressKeepsOnlyFourOctetsOfDigitsUpTo255()
		{
			using (IpAddressCtrl ip = new IpAddressCtrl())
			{
				ip.Text = "192.168.1.20";
				Assert.Equal("192.168.1.20", ip.Text);
				// letters are dropped, a value above 255 becomes 255, a fourth digit is cut
				ip.Text = "1a0.300.7x.1234";
				// Trace per octet: "1a0" keeps its digits as 10, "300" is capped to 255, "7x"
				// gives 7, and "1234" keeps its first three digits, 123.
				Assert.Equal("10.255.7.123", ip.Text);
				// missing octets stay empty; all empty reads as ""
				ip.Text = "10.0";
				// Only two octets are given, so the last two fields stay blank, but their dots are
				// still written and the text keeps three dots.
				Assert.Equal("10.0..", ip.Text);
				ip.Text = "";
				Assert.Equal("", ip.Text);
			}
		}

		[Fact]
		public void IpAddressFitsItsFourFieldsInItsBoxAlsoWhenScaled()
		{
			// The control is hosted in a form so that Form.Scale reaches it as a child and its
			// inner fields are laid out again.
			using (Form form = new Form())
			{
				// The IP camera dialog's 114x20 box, which the dialog's auto scaling widens.
				IpAddressCtrl ip = new IpAddressCtrl();
				ip.BorderStyle = BorderStyle.Fixed3D;
				ip.Size = new System.Drawing.Size(114, 20);
				form.Controls.Add(ip);
				// Scaling 1.28 across and 1 down widens the 114-pixel box to about 146 pixels; the
				// last field's right edge must still fall inside the client width.
				form.Scale(new System.Drawing.SizeF(1.28f, 1f));
				// Find with false searches only direct children; indexing [0] throws if no field
				// of that name exists.
				Assert.InRange(ip.Controls.Find("fieldCtrl3", false)[0].Right, 1, ip.ClientSize.Width);
			}
		}

		[Fact]
		public void TextBoxBehaviorsRefuseWhatTheirRulesForbid()
		{
			using (TextBoxAlphanumeric name = new TextBoxAlphanumeric())
			{
				// Behavior.IsValidText judges a whole string without touching Text, while
				// assigning Text strips the refused characters, as the "a\"b'c" to "abc" trace
				// shows.
				name.InvalidChars = new char[] { '\'', '"' };
				Assert.True(name.Behavior.IsValidText("site 1"));
				Assert.False(name.Behavior.IsValidText("site'1"));
				name.Text = "a\"b'c";
				Assert.Equal("abc", name.Text);
			}
			using (TextBoxInteger port = new TextBoxInteger())
			{
				port.AllowNegative = false;
				port.RangeMin = 1024;
				port.RangeMax = 65535;
				// With the range 1024 to 65535: 65535 sits on the upper bound, 65536 exceeds
				// RangeMax, "-1" breaks the no-negative rule, and "80.5" is not an integer.
				Assert.True(port.Behavior.IsValidText("65535"));
				Assert.False(port.Behavior.IsValidText("65536"));
				Assert.False(port.Behavior.IsValidText("-1"));
				Assert.False(port.Behavior.IsValidText("80.5"));
				port.Int = 17221;
				Assert.Equal("17221", port.Text);
			}
			using (TextBoxMasked phone = new TextBoxMasked("###-####"))
			{
				// A partial entry that follows the mask passes; four digits with no dash where the
				// mask has one fail, and so does an entry longer than the mask.
				Assert.True(phone.Behavior.IsValidText("555-12"));
				Assert.False(phone.Behavior.IsValidText("5551"));
				Assert.False(phone.Behavior.IsValidText("555-12345"));
			}
		}

		/// <summary>
		/// Compares cells as integers, so "9" sorts before "10"; int.Parse throws on a cell that is
		/// not a number.
		/// </summary>
		private class NumberComparer : IListViewComparer
		{
			public int OnCompare(string x, string y)
			{
				return int.Parse(x).CompareTo(int.Parse(y));
			}
		}

		/// <summary>
		/// Sorts a fresh three-row list with the given sorter and returns the first column in the
		/// resulting order. Column 1 holds 10, 9 and 100, so text order and numeric order differ.
		/// </summary>
		private static string[] SortedFirstColumn(ListViewExtendedSorter sorter)
		{
			using (System.Windows.Forms.ListView list = new System.Windows.Forms.ListView())
			{
				foreach (string[] row in new string[][] { new[] { "b", "10" }, new[] { "a", "9" }, new[] { "c", "100" } })
					list.Items.Add(new ListViewItem(row));
				// the handle first, so the sorter does not hook the list's window
				list.CreateControl();
				sorter.ListView = list;
				list.Sort();
				string[] result = new string[list.Items.Count];
				for (int i = 0; i < result.Length; i++)
					result[i] = list.Items[i].Text;
				return result;
			}
		}

		[Fact]
		public void ListViewSorterOrdersByColumnWithItsComparerAndDirection()
		{
			// without a comparer the column is compared as text: "10" < "100" < "9"
			ListViewExtendedSorter byText = new ListViewExtendedSorter();
			byText.SortColumn = 1;
			Assert.Equal(new[] { "b", "c", "a" }, SortedFirstColumn(byText));

			ListViewExtendedSorter byNumber = new ListViewExtendedSorter();
			byNumber.SortColumn = 1;
			// Comparer is indexed by column: column 0 has none, and column 1 uses NumberComparer.
			// Descending numeric order 100, 10, 9 gives c, b, a.
			byNumber.Comparer = new IListViewComparer[] { null, new NumberComparer() };
			byNumber.Sorting = SortOrder.Descending;
			Assert.Equal(new[] { "c", "b", "a" }, SortedFirstColumn(byNumber));
		}

		[Fact]
		public void DateTimePickerIsKeptStrictlyAfterItsMinimumAndBeforeItsMaximum()
		{
			TimeZoneExtended utc = TimeZoneExtended.GetTimeZoneExtendedFromStruct(new TIME_ZONE_INFORMATION());
			using (DateTimePickerExtended start = new DateTimePickerExtended())
			using (DateTimePickerExtended end = new DateTimePickerExtended())
			{
				start.TimeZone = utc;
				end.TimeZone = utc;
				DateTime t = new DateTime(2010, 6, 1, 12, 0, 0);
				start.UTCInDateTime = t;
				// MinValue links end to the start picker rather than to a fixed time. Setting end
				// an hour before start is corrected to one second after start, so the bound is
				// exclusive.
				end.MinValue = start;
				end.UTCInDateTime = t.AddHours(-1);
				Assert.Equal(t.AddSeconds(1), end.UTCInDateTime);

				end.UTCInDateTime = t.AddHours(2);
				// MaxValue works the same way: three hours past start is pulled back to one second
				// before end, which sits at two hours.
				start.MaxValue = end;
				start.UTCInDateTime = t.AddHours(3);
				Assert.Equal(t.AddHours(2).AddSeconds(-1), start.UTCInDateTime);
			}
		}

		/// <summary>US Eastern: UTC-5, daylight +1h from the 2nd Sunday of March to the 1st Sunday of November, 2:00.</summary>
		private static TIME_ZONE_INFORMATION Eastern()
		{
			TIME_ZONE_INFORMATION tzi = new TIME_ZONE_INFORMATION();
			// Bias is in minutes and gives UTC = local + bias, so 300 means UTC is local plus 5
			// hours. In daylight time DaylightBias -60 brings this to 240.
			tzi.Bias = 300;
			tzi.StandardName = "Eastern Standard Time";
			tzi.DaylightBias = -60;
			// With wYear left 0, each date is a yearly rule: wDay is the occurrence of wDayOfWeek
			// in the month, and wDayOfWeek stays 0, Sunday.
			tzi.DaylightDate.wMonth = 3; tzi.DaylightDate.wDay = 2; tzi.DaylightDate.wHour = 2;
			tzi.StandardDate.wMonth = 11; tzi.StandardDate.wDay = 1; tzi.StandardDate.wHour = 2;
			return tzi;
		}

		[Fact]
		public void TimeZoneFromRecorderStructAppliesItsOwnDaylightRules()
		{
			TimeZoneExtended tz = TimeZoneExtended.GetTimeZoneExtendedFromStruct(Eastern());
			bool dst = false;
			// Winter: noon UTC minus 5 hours is 7:00, with dst false. Summer: 300 - 60 = 240
			// minutes, so noon UTC is 8:00 and dst comes back true.
			Assert.Equal(new DateTime(2010, 1, 15, 7, 0, 0), tz.ToLocalTimeWithDLTime(new DateTime(2010, 1, 15, 12, 0, 0), ref dst));
			Assert.False(dst);
			Assert.Equal(new DateTime(2010, 7, 1, 8, 0, 0), tz.ToLocalTimeWithDLTime(new DateTime(2010, 7, 1, 12, 0, 0), ref dst));
			Assert.True(dst);
			// 2010: daylight from 14 March to 7 November
			DaylightTime changes = tz.GetDaylightChanges(2010);
			Assert.Equal(new DateTime(2010, 3, 14, 2, 0, 0), changes.Start);
			Assert.Equal(new DateTime(2010, 11, 7, 2, 0, 0), changes.End);
			// the repeated hour 1:30 on 7 November: daylight or standard reading, one hour apart
			DateTime repeated = new DateTime(2010, 11, 7, 1, 30, 0);
			// The repeated 1:30 read as daylight time adds 4 hours, giving 5:30 UTC; read as
			// standard time it adds 5 hours, giving 6:30.
			Assert.Equal(new DateTime(2010, 11, 7, 5, 30, 0), tz.ToUniversalTime(repeated, true));
			Assert.Equal(new DateTime(2010, 11, 7, 6, 30, 0), tz.ToUniversalTime(repeated, false));
		}

		[Fact]
		public void DateTimePickerReadsBackEitherPassOfTheRepeatedHour()
		{
			using (DateTimePickerExtended picker = new DateTimePickerExtended())
			{
				picker.TimeZone = TimeZoneExtended.GetTimeZoneExtendedFromStruct(Eastern());
				// 5:30 and 6:30 UTC on 7 November 2010 both show 1:30, the first still in daylight time
				picker.UTCInDateTime = new DateTime(2010, 11, 7, 5, 30, 0);
				// Both UTC values show the same local 1:30 yet each round-trips, so the picker has
				// to keep which pass it holds rather than recompute it from local time alone.
				Assert.Equal(new DateTime(2010, 11, 7, 5, 30, 0), picker.UTCInDateTime);
				picker.UTCInDateTime = new DateTime(2010, 11, 7, 6, 30, 0);
				Assert.Equal(new DateTime(2010, 11, 7, 6, 30, 0), picker.UTCInDateTime);
			}
		}

		[Fact]
		public void DateTimePickerSkipsTheMissingHourWhenDaylightStartsAndEndsAtDifferentHours()
		{
			// Central Europe: UTC+1, daylight +1h from the last Sunday of March 2:00 to the last Sunday of October 3:00
			TIME_ZONE_INFORMATION cet = new TIME_ZONE_INFORMATION();
			// Bias -60 puts local time one hour ahead of UTC; wDay 5 picks the last Sunday of the
			// month.
			cet.Bias = -60;
			cet.DaylightBias = -60;
			cet.DaylightDate.wMonth = 3; cet.DaylightDate.wDay = 5; cet.DaylightDate.wHour = 2;
			cet.StandardDate.wMonth = 10; cet.StandardDate.wDay = 5; cet.StandardDate.wHour = 3;
			using (DateTimePickerExtended picker = new DateTimePickerExtended())
			{
				picker.TimeZone = TimeZoneExtended.GetTimeZoneExtendedFromStruct(cet);
				// 0:30 UTC plus 1 hour gives 1:30 local, still standard time on the changeover
				// morning.
				picker.UTCInDateTime = new DateTime(2010, 3, 28, 0, 30, 0);
				Assert.Equal(new DateTime(2010, 3, 28, 1, 30, 0), picker.LocalTime);
				// the user steps the hour up to 2:30, which does not exist that day
				System.Windows.Forms.DateTimePicker time = (System.Windows.Forms.DateTimePicker)picker.Controls.Find("timePicker", false)[0];
				// Changing the inner time picker's Value directly, as a user's step would.
				time.Value = time.Value.AddHours(1);
				// The picker moves the missing 2:30 forward to 3:30 daylight time (UTC+2), so UTC
				// stays at 1:30.
				Assert.Equal(new DateTime(2010, 3, 28, 3, 30, 0), picker.LocalTime);
				Assert.Equal(new DateTime(2010, 3, 28, 1, 30, 0), picker.UTCInDateTime);
			}
		}

		[Fact]
		public void RangeControlsKeepTheirValueInsideTheRange()
		{
			using (GraphicControls.Controls.Misc.NumericUpDown fps = new GraphicControls.Controls.Misc.NumericUpDown())
			{
				fps.Minimum = 1;
				fps.Maximum = 30;
				// Out-of-range values are clamped, not rejected: 60 becomes Maximum 30, and 0
				// becomes Minimum 1.
				fps.Value = 60;
				Assert.Equal(30m, fps.Value);
				fps.Value = 0;
				Assert.Equal(1m, fps.Value);
			}
			using (GraphicControls.Controls.Misc.ProgressBar bar = new GraphicControls.Controls.Misc.ProgressBar())
			{
				bar.Maximum = 20;
				bar.Value = 25;
				Assert.Equal(20, bar.Value);
				bar.Value = -3;
				Assert.Equal(0, bar.Value);
				// ValuePrecise 15.4 is set first, then Maximum drops to 10, and Value reads 10:
				// lowering Maximum pulls the current value down with it.
				bar.ValuePrecise = 15.4f;
				bar.Maximum = 10;
				Assert.Equal(10, bar.Value);
			}
		}

		[Fact]
		public void FlatComboFindsRemovesAndSelectsItemsByTextAndTag()
		{
			using (GraphicControls.Controls.ComboBoxes.ComboBoxFlat.ComboBox combo = new GraphicControls.Controls.ComboBoxes.ComboBoxFlat.ComboBox())
			{
				// Add takes display text and tag, here the same string, so lookups by text and by
				// tag give the same index.
				combo.Items.Add("10.0.0.1", "10.0.0.1");
				combo.Items.Add("10.0.0.2", "10.0.0.2");
				Assert.Equal(1, combo.Items.IndexOf("10.0.0.2"));
				combo.SelectItemByTag("10.0.0.2");
				Assert.Equal(1, combo.SelectedIndex);
				// Removing the selected item leaves nothing selected and a single item behind.
				combo.Items.Remove("10.0.0.2");
				Assert.Equal(-1, combo.Items.IndexOf("10.0.0.2"));
				Assert.Null(combo.SelectedItem);
				Assert.Equal(1, combo.Items.Count);
			}
		}

		[Fact]
		public void ToggleButtonsOfOneGroupLeaveOnlyTheLastActive()
		{
			using (ButtonToggleMulti a = new ButtonToggleMulti())
			using (ButtonToggleMulti b = new ButtonToggleMulti())
			{
				// Each button must list the other. Activating b turns a off, and a's Toggled fires
				// twice, once on and once off.
				a.AddPanelButton(b);
				b.AddPanelButton(a);
				int toggled = 0;
				a.Toggled += delegate { toggled++; };
				a.Active = true;
				b.Active = true;
				Assert.False(a.Active);
				Assert.True(b.Active);
				Assert.Equal(2, toggled);
			}
		}

		/// <summary>
		/// Records the arguments instead of acting on them. Raise calls the base
		/// SetMainFormDelegate, so each request passes through the form's own dispatch before
		/// reaching the override.
		/// </summary>
		private class RecordingMainForm : MainForm
		{
			public ThreadMainFormEventArgs Last;
			protected override void SetMainForm(object sender, ThreadMainFormEventArgs e) { Last = e; }
			public void Raise(ThreadMainFormEventArgs e) { SetMainFormDelegate(this, e); }
		}

		[Fact]
		public void MainFormRequestsReachTheDerivedHandlerUnderTheSenderSpelling()
		{
			using (RecordingMainForm form = new RecordingMainForm())
			{
				form.Raise(new ThreadMainFormEventArgs(MAIN_FORM_ACTION.LOGIN, "10.0.0.1"));
				// The dispatcher rewrites requests before the handler sees them: LOGIN arrives as
				// CONNECTED with the name kept, HIDE_TAB as HIDE_TAB_PAGE with the tab in Value1
				// and the flag in Value2.
				Assert.Equal(MAIN_FORM_ACTION.CONNECTED, form.Last.Action);
				Assert.Equal("10.0.0.1", form.Last.Name);

				form.Raise(new ThreadMainFormEventArgs(MAIN_FORM_ACTION.HIDE_TAB, MAIN_FORM_TAB_PAGE.SETUP_PAC, true));
				Assert.Equal(MAIN_FORM_ACTION.HIDE_TAB_PAGE, form.Last.Action);
				Assert.Equal((int)MAIN_FORM_TAB_PAGE.SETUP_PAC, (int)form.Last.Value1);
				Assert.Equal(true, form.Last.Value2);

				form.Raise(new ThreadMainFormEventArgs(MAIN_FORM_ACTION.SET_SEARCH_SOURCE, true, SEARCH_SOURCE.SEARCH_SOURCE_BACKUP));
				Assert.Equal(MAIN_FORM_ACTION.UPDATE_SEARCH_SOURCE, form.Last.Action);
				Assert.True(form.Last.Success);
				// SET_SEARCH_SOURCE arrives as UPDATE_SEARCH_SOURCE, with the flag as Success and
				// SEARCH_SOURCE_BACKUP read back as FILE.
				Assert.Equal(SEARCH_SOURCE.FILE, form.Last.SearchSource);
			}
		}
	}
}
