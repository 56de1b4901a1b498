/*
 * Maps Windows time-zone standard names to their "(GMT±hh:mm) places" display text through a fixed
 * table, and reads the time zone stored in a clip folder's record.cfg file. Both file methods read
 * the first Marshal.SizeOf(DriveStorage) bytes of that file, copy them into an unmanaged buffer
 * and marshal them into a DriveStorage struct, whose timeZone field is then used.
 * IsI3ClipTimeZoneMatchLocalTimeZone compares that value with the local zone from
 * GetTimeZoneInformation. On a mismatch it passes the stored StandardName through
 * GetTimeByLookupNameOfTime to produce readable text. GetTimeZoneStructFromBackupClip returns the
 * stored value itself.
 */
using System;
using System.IO;
using System.Runtime.InteropServices;
using GraphicControls.Win32;

namespace GraphicControls.Controls.Misc
{
    public class TimeZoneLookupTable
    {
        /// <summary>
        /// Each entry is a three-character code, a tab-separated standard name and display text
        /// that starts at the first "(". The lookup relies on the name never containing "(" and on
        /// the code taking exactly three characters.
        /// </summary>
        private static readonly string[] timeZoneTable =
        {
        "000 	Dateline Standard Time 	(GMT-12:00) International Date Line West",
        "001 	Samoa Standard Time 	(GMT-11:00) Midway Island, Samoa",
        "002 	Hawaiian Standard Time 	(GMT-10:00) Hawaii",
        "003 	Alaskan Standard Time 	(GMT-09:00) Alaska",
        "004 	Pacific Standard Time 	(GMT-08:00) Pacific Time (US & Canada); Tijuana",
        "010 	Mountain Standard Time 	(GMT-07:00) Mountain Time (US & Canada)",
        "013 	Mexico Standard Time 2 	(GMT-07:00) Chihuahua, La Paz, Mazatlan",
        "015 	US Mountain Standard Time 	(GMT-07:00) Arizona",
        "020 	Central Standard Time 	(GMT-06:00) Central Time (US & Canada)",
        "025 	Canada Central Standard Time 	(GMT-06:00) Saskatchewan",
        "030 	Mexico Standard Time 	(GMT-06:00) Guadalajara, Mexico City, Monterrey",
        "033 	Central America Standard Time 	(GMT-06:00) Central America",
        "035 	Eastern Standard Time 	(GMT-05:00) Eastern Time (US & Canada)",
        "040 	US Eastern Standard Time 	(GMT-05:00) Indiana (East)",
        "045 	SA Pacific Standard Time 	(GMT-05:00) Bogota, Lima, Quito",
        "050 	Atlantic Standard Time 	(GMT-04:00) Atlantic Time (Canada)",
        "055 	SA Western Standard Time 	(GMT-04:00) Caracas, La Paz",
        "056 	Pacific SA Standard Time 	(GMT-04:00) Santiago",
        "060 	Newfoundland & Labrador Standard Time 	(GMT-03:30) Newfoundland & Labrador",
        "065 	E. South America Standard Time 	(GMT-03:00) Brasilia",
        "070 	SA Eastern Standard Time 	(GMT-03:00) Buenos Aires, Georgetown",
        "073 	Greenland Standard Time 	(GMT-03:00) Greenland",
        "075 	Mid-Atlantic Standard Time 	(GMT-02:00) Mid-Atlantic",
        "080 	Azores Standard Time 	(GMT-01:00) Azores",
        "083 	Cape Verde Standard Time 	(GMT-01:00) Cape Verde Islands",
        "085 	GMT Standard Time 	(GMT) Greenwich Mean Time: Dublin, Edinburgh, Lisbon, London",
        "090 	Greenwich Standard Time 	(GMT) Casablanca, Monrovia",
        "095 	Central Europe Standard Time 	(GMT+01:00) Belgrade, Bratislava, Budapest, Ljubljana, Prague",
        "100 	Central European Standard Time 	(GMT+01:00) Sarajevo, Skopje, Warsaw, Zagreb",
        "105 	Romance Standard Time 	(GMT+01:00) Brussels, Copenhagen, Madrid, Paris",
        "110 	W. Europe Standard Time 	(GMT+01:00) Amsterdam, Berlin, Bern, Rome, Stockholm, Vienna",
        "113 	W. Central Africa Standard Time 	(GMT+01:00) West Central Africa",
        "115 	E. Europe Standard Time 	(GMT+02:00) Bucharest",
        "120 	Egypt Standard Time 	(GMT+02:00) Cairo",
        "125 	FLE Standard Time 	(GMT+02:00) Helsinki, Kiev, Riga, Sofia, Tallinn, Vilnius",
        "130 	GTB Standard Time 	(GMT+02:00) Athens, Istanbul, Minsk",
        "135 	Israel Standard Time 	(GMT+02:00) Jerusalem",
        "140 	South Africa Standard Time 	(GMT+02:00) Harare, Pretoria",
        "145 	Russian Standard Time 	(GMT+03:00) Moscow, St. Petersburg, Volgograd",
        "150 	Arab Standard Time 	(GMT+03:00) Kuwait, Riyadh",
        "155 	E. Africa Standard Time 	(GMT+03:00) Nairobi",
        "158 	Arabic Standard Time 	(GMT+03:00) Baghdad",
        "160 	Iran Standard Time 	(GMT+03:30) Tehran",
        "165 	Arabian Standard Time 	(GMT+04:00) Abu Dhabi, Muscat",
        "170 	Caucasus Standard Time 	(GMT+04:00) Baku, Tbilisi, Yerevan",
        "175 	Transitional Islamic State of Afghanistan Standard Time 	(GMT+04:30) Kabul",
        "180 	Ekaterinburg Standard Time 	(GMT+05:00) Ekaterinburg",
        "185 	West Asia Standard Time 	(GMT+05:00) Islamabad, Karachi, Tashkent",
        "190 	India Standard Time 	(GMT+05:30) Chennai, Kolkata, Mumbai, New Delhi",
        "193 	Nepal Standard Time 	(GMT+05:45) Kathmandu",
        "195 	Central Asia Standard Time 	(GMT+06:00) Astana, Dhaka",
        "200 	Sri Lanka Standard Time 	(GMT+06:00) Sri Jayawardenepura",
        "201 	N. Central Asia Standard Time 	(GMT+06:00) Almaty, Novosibirsk",
        "203 	Myanmar Standard Time 	(GMT+06:30) Yangon Rangoon",
        "205 	SE Asia Standard Time 	(GMT+07:00) Bangkok, Hanoi, Jakarta",
        "207 	North Asia Standard Time 	(GMT+07:00) Krasnoyarsk",
        "210 	China Standard Time 	(GMT+08:00) Beijing, Chongqing, Hong Kong SAR, Urumqi",
        "215 	Malay Peninsula Standard Time 	(GMT+08:00) Kuala Lumpur, Singapore",
        "220 	Taipei Standard Time 	(GMT+08:00) Taipei",
        "225 	W. Australia Standard Time 	(GMT+08:00) Perth",
        "227 	North Asia East Standard Time 	(GMT+08:00) Irkutsk, Ulaanbaatar",
        "230 	Korea Standard Time 	(GMT+09:00) Seoul",
        "235 	Tokyo Standard Time 	(GMT+09:00) Osaka, Sapporo, Tokyo",
        "240 	Yakutsk Standard Time 	(GMT+09:00) Yakutsk",
        "245 	AUS Central Standard Time 	(GMT+09:30) Darwin",
        "250 	Cen. Australia Standard Time 	(GMT+09:30) Adelaide",
        "255 	AUS Eastern Standard Time 	(GMT+10:00) Canberra, Melbourne, Sydney",
        "260 	E. Australia Standard Time 	(GMT+10:00) Brisbane",
        "265 	Tasmania Standard Time 	(GMT+10:00) Hobart",
        "270 	Vladivostok Standard Time 	(GMT+10:00) Vladivostok",
        "275 	West Pacific Standard Time 	(GMT+10:00) Guam, Port Moresby",
        "280 	Central Pacific Standard Time 	(GMT+11:00) Magadan, Solomon Islands, New Caledonia",
        "285 	Fiji Standard Time 	(GMT+12:00) Fiji Islands, Kamchatka, Marshall Islands",
        "290 	New Zealand Standard Time 	(GMT+12:00) Auckland, Wellington",
        "300 	Tonga Standard Time 	(GMT+13:00) Nuku'alofa",
        };

        /// <summary>
        /// Returns the display part of the entry whose name equals nameOfTime, else of the first entry
        /// that contains nameOfTime, for example "Tokyo
        /// Standard Time" gives "(GMT+09:00) Osaka, Sapporo, Tokyo". Returns string.Empty when
        /// nothing matches. A null name throws.
        /// </summary>
        public static string GetTimeByLookupNameOfTime(string nameOfTime)
        {
            // Holds the display text of the first entry that contains the name without equalling
            // it, and is returned only when no exact name is found.
            string firstMatch = null;
            foreach (string time in timeZoneTable)
            {
                // This is a substring match. Where one name is contained in another, an entry whose
                // name equals nameOfTime wins; otherwise table order decides which entry wins.
                if (time.IndexOf(nameOfTime) > -1)
                {
                    // Substring(3, pos - 3) takes everything between the code and the first "(",
                    // and Trim removes the tabs and spaces around the name.
                    int pos = time.IndexOf("(");
                    // Example: for "Mexico Standard Time", entry 013 contains it but its name is
                    // "Mexico Standard Time 2", so it only fills firstMatch; entry 030 then equals
                    // it, and "(GMT-06:00) Guadalajara, Mexico City, Monterrey" is returned.
                    if (time.Substring(3, pos - 3).Trim() == nameOfTime)
                        return time.Substring(pos, time.Length - pos);
                    // IndexOf searches the whole line and is case-sensitive, so a place name such
                    // as "Kabul" matches only in the display text and is returned from here as
                    // "(GMT+04:30) Kabul".
                    if (firstMatch == null)
                        firstMatch = time.Substring(pos, time.Length - pos);
                }
            }
            return firstMatch ?? string.Empty;
        }

        public static bool IsI3ClipTimeZoneMatchLocalTimeZone(string pathToRecordProfile, ref string result)
        {
            // The folder is joined with a backslash, so D:\rec gives D:\rec\record.cfg, and a
            // folder ending in a backslash gets a doubled separator.
            string pathToProfile = pathToRecordProfile + @"\record.cfg";

            // A missing file returns false and leaves result untouched, the same return value as a
            // mismatch, so the return value alone cannot tell the two apart.
            if (!File.Exists(pathToProfile))
                return false;

            TIME_ZONE_INFORMATION tz_i;
            User32.GetTimeZoneInformation(out tz_i);

            GraphicControls.Controls.PELBETRO_Specific.Storage.Format_Form.DriveStorage di;
            di = new GraphicControls.Controls.PELBETRO_Specific.Storage.Format_Form.DriveStorage();

            FileStream fs = new FileStream(pathToProfile, FileMode.Open, FileAccess.Read);

            BinaryReader br = new BinaryReader(fs);
            // Exactly the marshalled size of DriveStorage is read, so the struct layout decides
            // how much of the file is used.
            int size = Marshal.SizeOf(di);
            IntPtr buf = Marshal.AllocHGlobal(size);
            byte[] content;

            // Only exceptions from ReadBytes reach the catch, which frees the buffer, closes the
            // reader and stream, and throws ArgumentException without the original exception.
            try
            {
                content = br.ReadBytes(size);
            }
            catch
            {
                Marshal.FreeHGlobal(buf);
                br.Close();
                fs.Close();
                throw new ArgumentException("Bad Backup Clip");
            }

            Marshal.Copy(content, 0, buf, size);
            // PtrToStructure returns a new boxed struct built from the buffer, so the buffer can
            // be freed right after.
            di = (GraphicControls.Controls.PELBETRO_Specific.Storage.Format_Form.DriveStorage)Marshal.PtrToStructure(buf, di.GetType());
            Marshal.FreeHGlobal(buf);

            br.Close();
            fs.Close();

            // Uses TIME_ZONE_INFORMATION's own inequality operator. On a mismatch, result gets the
            // display text for the stored StandardName, or string.Empty when no table entry
            // matches.
            if (di.timeZone != tz_i)
            {
                result = GetTimeByLookupNameOfTime(di.timeZone.StandardName);
                return false;
            }
            return true;
        }

        /// <summary>
        /// Does the same read as IsI3ClipTimeZoneMatchLocalTimeZone but without the existence check
        /// or the catch. A missing file throws FileNotFoundException from the FileStream
        /// constructor, and read errors pass through unchanged.
        /// </summary>
        public static TIME_ZONE_INFORMATION GetTimeZoneStructFromBackupClip(string pathToRecordProfile)
        {
            string pathToProfile = pathToRecordProfile + @"\record.cfg";

            GraphicControls.Controls.PELBETRO_Specific.Storage.Format_Form.DriveStorage di;
            di = new GraphicControls.Controls.PELBETRO_Specific.Storage.Format_Form.DriveStorage();

            FileStream fs = new FileStream(pathToProfile, FileMode.Open, FileAccess.Read);

            BinaryReader br = new BinaryReader(fs);
            int size = Marshal.SizeOf(di);
            IntPtr buf = Marshal.AllocHGlobal(size);
            byte[] content = br.ReadBytes(size);

            Marshal.Copy(content, 0, buf, size);
            di = (GraphicControls.Controls.PELBETRO_Specific.Storage.Format_Form.DriveStorage)Marshal.PtrToStructure(buf, di.GetType());
            Marshal.FreeHGlobal(buf);

            br.Close();
            fs.Close();

            // Only the timeZone field is returned, and the rest of the DriveStorage read from the
            // file is discarded.
            return di.timeZone;
        }

    }
}
