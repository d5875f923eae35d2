/*
 * Three static builders turn lists of labels and values into one report string. Each starts from a
 * header builder, which also fills a font array and one extra string. After that the output is
 * assembled in a StringBuilder from StringTable fragments, localized text and font-formatted
 * cells. BuildDetailedReport uses the invoice header and adds its trailing block only when a
 * licensing flag is false. BuildCompactReport and BuildSummaryReport use the fish header, derive a
 * width from the display settings and always add their trailing block. All three read
 * Utils.DisplayData for the signature, description, phone and address sections.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Drawing;
using ValdaLor.Code;
using App.Config;
using App.Licensing;
using Formatting;
using HtmlExport;
using Resources2;

namespace Reports2
{
	/// <summary>
	/// The class holds no fields, so every call depends only on its arguments and on the shared
	/// DisplayData, ClubConfiguration and licensing values read at call time. Header and cell
	/// formatting come from the static helpers it calls through its own name.
	/// </summary>
	internal class ReportBuilder : ReceiptBuilder
	{
		/// <summary>
		/// txtTitle needs at least four entries, and listItemText and listItemValue need at least
		/// four groups. Group 0 holds the summary: listItemText[0] needs labels 0 to 7 and
		/// listItemValue[0][0] needs values 0 to 9. Groups 1 to 3 are optional tables. fishEnable
		/// is passed only to the invoice header.
		/// </summary>
		public static string BuildDetailedReport(List<string> txtTitle, List<string>[] listItemText, List<string[]>[] listItemValue, bool fishEnable)
		{
			// Every section below reads this one DisplayInfo reference.
			DisplayInfo displayData = Utils.DisplayData;
			string multiMedia = "";
			// This allocation is replaced by the header builder's out parameter. From then on,
			// fonts[1] formats the phone, fonts[2] the address, fonts[3] labels and titles, and
			// fonts[4] table values.
			Font[] fonts = new Font[5];
			StringBuilder stringBuilder = new StringBuilder();
			// The header is appended first and sets both fonts and multiMedia, so it must run
			// before any cell is formatted. multiMedia is used again only in the licensing-gated
			// block near the end.
			stringBuilder.Append(ReportBuilder.BuildInvoiceHeader(fishEnable, out fonts, out multiMedia));
			// This is the number of labels in group 0. It is written into the description fragment
			// later. Example: eight summary labels give "8".
			int count = listItemText[0].Count;
			string text = "";
			// This fragment is looked up once. It is appended before each non-empty table group,
			// after all groups, and once more before the entry 8 and 9 lines.
			string esc_LF = StringTable.Lookup(-1593856187 << 2 ^ -2080760066);
			// The opening fragment wraps the value font's open tag from fonts[4].
			stringBuilder.Append(StringTable.Lookup(unchecked(-696113402 - -692575843) ^ -3235729) + ReportBuilder.FormatFontOpenTag(fonts[4]) + StringTable.Lookup(-1737614412 ^ -1737593634));
			stringBuilder.Append(StringTable.Lookup(~1591802442 ^ -1592024881) + ReportBuilder.FormatFontText(fonts[3], DateFormatter.Localize(txtTitle[0])) + StringTable.Lookup(-1359667473 ^ -350270671 ^ 1172972096));
			stringBuilder.Append(StringTable.Lookup(-11866580 ^ -11888230));
			// Summary rows pair label j of listItemText[0] with value j of listItemValue[0][0] for
			// j = 0, 1, 2. Labels are passed through FormatFontText, while values are only
			// localized and appended between fixed fragments.
			stringBuilder.Append(StringTable.Lookup(1579218386 << 2 ^ 2022142708) + text + StringTable.Lookup(1712808650 ^ 1712788896) + ReportBuilder.FormatFontText(fonts[3], DateFormatter.Localize(listItemText[0][0])) + StringTable.Lookup(~1658311210 ^ -1658299553));
			stringBuilder.Append(StringTable.Lookup(52893516 ^ 52671216) + text + StringTable.Lookup(unchecked(-697939460 + 2087301265) ^ 1389333991) + DateFormatter.Localize(listItemValue[0][0][0]) + StringTable.Lookup(-381975925 >> 4 ^ -23867742));
			stringBuilder.Append(StringTable.Lookup(503590604 ^ 591637966 ^ 1027811006) + text + StringTable.Lookup(-113834527 ^ -113806709) + ReportBuilder.FormatFontText(fonts[3], DateFormatter.Localize(listItemText[0][1])) + StringTable.Lookup(100863754 ^ 100891008));
			stringBuilder.Append(StringTable.Lookup(1508667372 ^ 1508428368) + text + StringTable.Lookup(100863754 ^ 100890720) + DateFormatter.Localize(listItemValue[0][0][1]) + StringTable.Lookup(1275228544 << 4 ^ -1071157622));
			// These two fragments close the first summary block and open the next; label and value
			// 2 go in that second block.
			stringBuilder.Append(StringTable.Lookup(-1720270940 << 5 ^ 785875790));
			stringBuilder.Append(StringTable.Lookup(-1737614412 ^ -1737593854));
			stringBuilder.Append(StringTable.Lookup(2039091161 ^ 2039392869) + text + StringTable.Lookup(503590604 ^ 591637966 ^ 1028125800) + ReportBuilder.FormatFontText(fonts[3], DateFormatter.Localize(listItemText[0][2])) + StringTable.Lookup(1681624609 ^ 1681651883));
			stringBuilder.Append(StringTable.Lookup(-1359667473 ^ -350270671 ^ 1173286974) + text + StringTable.Lookup(896373834 ^ 896394016) + DateFormatter.Localize(listItemValue[0][0][2]) + StringTable.Lookup(-1726218022 ^ -1726187952));
			stringBuilder.Append(StringTable.Lookup(-707680340 ^ -707669918));
			// Entry i holds the column indexes that get the alternate cell fragments for table
			// group i. Entry 0 stays empty because the loop below starts at group 1.
			string[] array = new string[]
			{
				"",
				StringTable.Lookup(unchecked(834309398 + 624135758) ^ 1458444220),
				StringTable.Lookup(950988412 ^ 950683768),
				StringTable.Lookup(-455842963 ^ -456080023)
			};
			// Groups 1 to 3 are handled the same way. Each one gets a separator, its title from
			// txtTitle[i], a header row from listItemText[i] and one row per entry in
			// listItemValue[i].
			for (int i = 1; i < 4; i++)
			{
				// A group with no value rows is skipped completely: no separator, no title and no
				// header. A group with rows but no labels still prints an empty header row.
				if (listItemValue[i].Count > 0)
				{
					stringBuilder.Append(esc_LF);
					stringBuilder.Append(StringTable.Lookup(896373834 ^ 896086320) + ReportBuilder.FormatFontText(fonts[3], DateFormatter.Localize(txtTitle[i])) + StringTable.Lookup(-8126844 ^ -8156902));
					stringBuilder.Append(StringTable.Lookup(1996865144 ^ 1996868046));
					for (int j = 0; j < listItemText[i].Count; j++)
					{
						// IndexOf checks whether the column index appears as text inside the
						// group's string. Example: for j = 2 the branch is taken whenever the
						// string contains "2". For j = 12, both "12" and any string containing
						// "12" match. The header and value loops use the same test, so the chosen
						// columns line up.
						if (array[i].IndexOf(j.ToString()) >= 0)
						{
							stringBuilder.Append(StringTable.Lookup(950988412 ^ 950683762) + ReportBuilder.FormatFontText(fonts[3], DateFormatter.Localize(listItemText[i][j])) + StringTable.Lookup(-1157458670 ^ -1157438568));
						}
						else
						{
							stringBuilder.Append(StringTable.Lookup(106917611 ^ 106756331) + ReportBuilder.FormatFontText(fonts[3], DateFormatter.Localize(listItemText[i][j])) + StringTable.Lookup(1168111894 >> 6 ^ 18221422));
						}
					}
					stringBuilder.Append(StringTable.Lookup(1810673738 ^ 1810679684));
					// Each row k is wrapped in its own open and close fragment. Values use
					// fonts[4], where the header row uses fonts[3].
					for (int k = 0; k < listItemValue[i].Count; k++)
					{
						stringBuilder.Append(StringTable.Lookup(-846484689 ^ -846472039));
						// The column count comes from row 0 of the group. Every later row must
						// therefore have at least that many entries, or indexing it throws.
						for (int l = 0; l < listItemValue[i][0].Length; l++)
						{
							if (array[i].IndexOf(l.ToString()) >= 0)
							{
								stringBuilder.Append(StringTable.Lookup(1681624609 ^ 1681860713) + ReportBuilder.FormatFontText(fonts[4], DateFormatter.Localize(listItemValue[i][k][l])) + StringTable.Lookup(-549711858 ^ -549689724));
							}
							else
							{
								stringBuilder.Append(StringTable.Lookup(unchecked(-1785684659 + -486603352 ^ 2022692137)) + ReportBuilder.FormatFontText(fonts[4], DateFormatter.Localize(listItemValue[i][k][l])) + StringTable.Lookup(-(-1396360715) ^ 1396355201));
							}
						}
						stringBuilder.Append(StringTable.Lookup(-11866580 ^ -11888158));
					}
				}
			}
			// This separator follows the tables whether or not any group printed.
			stringBuilder.Append(esc_LF);
			// Label and value 3 appear when value 4 or value 5 differs from its looked-up
			// comparison string. Entry 3 is shown when at least one of the two following blocks
			// will also be shown.
			if (listItemValue[0][0][4] != StringTable.Lookup(-1271501576 << 2 ^ -791037250) || listItemValue[0][0][5] != StringTable.Lookup(52893516 ^ 52895250))
			{
				stringBuilder.Append(StringTable.Lookup(unchecked(2110446498 + 1761194998) ^ -423299026));
				stringBuilder.Append(StringTable.Lookup(1552689959 ^ 1552452937) + ReportBuilder.FormatFontText(fonts[3], DateFormatter.Localize(listItemText[0][3])) + StringTable.Lookup(-933272259 << 3 ^ 1123770210));
				stringBuilder.Append(StringTable.Lookup(unchecked(1318971171 + -2029881534) ^ -710608789) + DateFormatter.Localize(listItemValue[0][0][3]) + StringTable.Lookup(1147614120 ^ 1147618594));
				stringBuilder.Append(StringTable.Lookup(-2069325192 ^ -2069303882));
			}
			// Entry 4 gets its own block only when it differs from the looked-up comparison
			// string.
			if (listItemValue[0][0][4] != StringTable.Lookup(1981910893 ^ -457746420 ^ -1835606465))
			{
				stringBuilder.Append(StringTable.Lookup(-846484689 ^ -846472039));
				stringBuilder.Append(StringTable.Lookup(27563423 ^ 27276087) + ReportBuilder.FormatFontText(fonts[3], DateFormatter.Localize(listItemText[0][4])) + StringTable.Lookup(-1266819133 << 1 ^ 1761331468));
				stringBuilder.Append(StringTable.Lookup(100863754 ^ 101165378) + DateFormatter.Localize(listItemValue[0][0][4]) + StringTable.Lookup(285853393 ^ 285847643));
				stringBuilder.Append(StringTable.Lookup(1205282887 << 6 ^ -171284978));
			}
			// Entry 5 follows the same rule as entry 4, with its own comparison string.
			if (listItemValue[0][0][5] != StringTable.Lookup(-430918399 ^ 750405468 ^ -890569981))
			{
				stringBuilder.Append(StringTable.Lookup(-1157458670 ^ -1157438812));
				stringBuilder.Append(StringTable.Lookup(2039091161 ^ 2039392625) + ReportBuilder.FormatFontText(fonts[3], DateFormatter.Localize(listItemText[0][5])) + StringTable.Lookup(-1153347414 ^ -1153358304));
				stringBuilder.Append(StringTable.Lookup(2044680029 ^ 2044457237) + DateFormatter.Localize(listItemValue[0][0][5]) + StringTable.Lookup(unchecked(2031975690 + -1789757981) ^ 242189415));
				stringBuilder.Append(StringTable.Lookup(-610078298 ^ -610105752));
			}
			// Entry 6 is always written, with no condition.
			stringBuilder.Append(StringTable.Lookup(-610078298 ^ -610105840));
			stringBuilder.Append(StringTable.Lookup(-349265428 >> 1 ^ -174788018) + ReportBuilder.FormatFontText(fonts[3], DateFormatter.Localize(listItemText[0][6])) + StringTable.Lookup(1360857649 ^ 1360886971));
			stringBuilder.Append(StringTable.Lookup(47368935 << 5 ^ 1515912722) + DateFormatter.Localize(listItemValue[0][0][6]) + StringTable.Lookup(unchecked(-104945618 - 1107714996) ^ -1212665104));
			stringBuilder.Append(StringTable.Lookup(unchecked(-2078371942 + 773581978) ^ -1304818694));
			// Entry 7 is skipped when its value is the empty string.
			if (listItemValue[0][0][7] != "")
			{
				stringBuilder.Append(StringTable.Lookup(1228991782 ^ 1228970640));
				stringBuilder.Append(StringTable.Lookup(906454158 ^ 906282550) + ReportBuilder.FormatFontText(fonts[3], DateFormatter.Localize(listItemText[0][7])) + StringTable.Lookup(1760833562 ^ 1760839312));
				stringBuilder.Append(StringTable.Lookup(1994105257 ^ 1993868123) + DateFormatter.Localize(listItemValue[0][0][7]) + StringTable.Lookup(2039091161 ^ 2039118163));
				stringBuilder.Append(StringTable.Lookup(-327712997 >> 2 ^ -81942520));
			}
			// One separator is added if entry 8 or entry 9 has text, so it appears at most once
			// even when both are present.
			if (!(listItemValue[0][0][8] == "") || !(listItemValue[0][0][9] == ""))
			{
				stringBuilder.Append(esc_LF);
			}
			if (listItemValue[0][0][8] != "")
			{
				stringBuilder.Append(StringTable.Lookup(-492062120 >> 4 ^ -30532281));
				// Entry 8 is written without a label. The text gets a looked-up prefix and one
				// looked-up substring replaced by another, and only then is it localized, so the
				// prefix is localized too.
				stringBuilder.Append(StringTable.Lookup(-(-1396360715) ^ 1396597049) + DateFormatter.Localize(StringTable.Lookup(1981910893 ^ -457746420 ^ -1835896775) + listItemValue[0][0][8].Replace(StringTable.Lookup(1686784721 - 1052356544 ^ 634430689), StringTable.Lookup(-191023619 ^ -1115841486 ^ 1239473951))) + StringTable.Lookup(834309398 + 624135758 ^ 1458466286));
				stringBuilder.Append(StringTable.Lookup(unchecked(-133059626 + -240835125) ^ -373905809));
			}
			if (listItemValue[0][0][9] != "")
			{
				stringBuilder.Append(StringTable.Lookup(-707680340 ^ -707460786));
				// Entry 9 gets the same substring replacement as entry 8 but no prefix.
				stringBuilder.Append(StringTable.Lookup(-122215347 ^ -122453121) + DateFormatter.Localize(listItemValue[0][0][9].Replace(StringTable.Lookup(unchecked(1686784721 - 1052356544) ^ 634430689), StringTable.Lookup(1308560634 ^ 1308588586))) + StringTable.Lookup(1994105257 ^ 1994118947));
				stringBuilder.Append(StringTable.Lookup(unchecked(679281331 + 1639374175) ^ -1976330276));
			}
			// Only element 4 of SignDescList is used, so that list needs at least five entries.
			// The description prints only if it is enabled and non-empty, with one looked-up
			// substring replaced before localizing.
			if (displayData.SignDescList[4].DescEnable && displayData.SignDescList[4].Desc != "")
			{
				// The group 0 label count from earlier is placed inside this fragment, ahead of
				// the description text.
				stringBuilder.Append(StringTable.Lookup(2039091161 ^ 2039117993) + count.ToString() + StringTable.Lookup(1783396402 ^ 1783159168) + DateFormatter.Localize(displayData.SignDescList[4].Desc.Replace(StringTable.Lookup(2044680029 ^ 2044684461), StringTable.Lookup(~-1800558093 ^ 1800544476))) + StringTable.Lookup(52893516 ^ 52912338));
			}
			// The signature line is two fixed looked-up strings, each formatted with fonts[3].
			// Nothing from the arguments goes into it.
			if (displayData.SignDescList[4].SignEnable)
			{
				stringBuilder.Append(StringTable.Lookup(-819155823 ^ -1240794434 ^ 2032333121) + ReportBuilder.FormatFontText(fonts[3], StringTable.Lookup(-819155823 ^ -1240794434 ^ 2032336433)) + StringTable.Lookup(-(857769538) ^ -858009212) + ReportBuilder.FormatFontText(fonts[3], StringTable.Lookup(-(1200136604) ^ -1200359668)) + StringTable.Lookup(~-355483394 ^ 355704837));
			}
			stringBuilder.Append(StringTable.Lookup(-(857769538) ^ -857797034));
			// The contact block is added if Tel or Address equals 3. Each part is then checked on
			// its own, so either one or both appear in a single wrapped cell.
			if (displayData.Tel == 3 || displayData.Address == 3)
			{
				string text2 = "";
				if (displayData.Tel == 3)
				{
					// Phone text is localized and formatted with fonts[1].
					text2 = text2 + ReportBuilder.FormatFontText(fonts[1], DateFormatter.Localize(displayData.TelText)) + StringTable.Lookup(1712808650 ^ 1712788506);
				}
				if (displayData.Address == 3)
				{
					// Address text uses fonts[2] and is not passed through DateFormatter.Localize,
					// unlike the phone text.
					text2 = text2 + ReportBuilder.FormatFontText(fonts[2], displayData.AddressText) + StringTable.Lookup(unchecked(-380506184 - 1210569707) ^ -1591055075);
				}
				stringBuilder.Append(StringTable.Lookup(1310811713 >> 5 ^ 40991950));
				stringBuilder.Append(StringTable.Lookup(-1754510981 ^ -1754513583) + text2 + StringTable.Lookup(unchecked(594742422 - 1196792252) ^ -602078128));
				stringBuilder.Append(StringTable.Lookup(2039091161 ^ 2039118135));
			}
			// The trailing block, which uses multiMedia and the application directory, is written
			// only when this licensing property is false.
			if (!Bootstrapper.LicenseService.ImLWkAai4p)
			{
				// multiMedia is the second out value from BuildInvoiceHeader.
				stringBuilder.Append(StringTable.Lookup(-1153347414 ^ -1153053346) + multiMedia + StringTable.Lookup(858704041 ^ 858412591));
				stringBuilder.Append(StringTable.Lookup(-492062120 >> 4 ^ -30749677));
				// The application directory path is inserted between two fixed fragments.
				stringBuilder.Append(StringTable.Lookup(1981910893 ^ -457746420 ^ -1835906965) + ClubConfiguration.AppDirectory + StringTable.Lookup(158355826 ^ 158649884));
				stringBuilder.Append(StringTable.Lookup(-1068713136 ^ -1069018410));
				stringBuilder.Append(StringTable.Lookup(-401431549 ^ -401419315));
				stringBuilder.Append(StringTable.Lookup(-1568227802 >> 6 ^ -24482482));
				stringBuilder.Append(StringTable.Lookup(858704041 ^ 858415831));
				stringBuilder.Append(StringTable.Lookup(1327501961 ^ 1327523143));
				stringBuilder.Append(StringTable.Lookup(2044680029 ^ 2044666037));
			}
			// The final fragment is appended unconditionally, after the licensing check, as the
			// last piece of output.
			stringBuilder.Append(StringTable.Lookup(unchecked(927664226 + -768301629) ^ 159380833));
			return stringBuilder.ToString();
		}

		/// <summary>
		/// The table and summary layout matches BuildDetailedReport, with the same index
		/// requirements on all three arguments. The differences are the fish header, a width-based
		/// opening and an unconditional trailing block that uses SettingText02. There is no
		/// fishEnable argument.
		/// </summary>
		public static string BuildCompactReport(List<string> txtTitle, List<string>[] listItemText, List<string[]>[] listItemValue)
		{
			DisplayInfo displayData = Utils.DisplayData;
			// int.Parse throws if FishWidth is null or not a whole number, before any output is
			// built.
			int num = int.Parse(displayData.FishWidth);
			// Six is taken off the configured width. Example: FishWidth "48" gives 42, which is
			// written as text and also passed to FormatFontWithCount.
			num -= 6;
			string @string = "";
			Font[] fonts = new Font[5];
			StringBuilder stringBuilder = new StringBuilder();
			// BuildFishHeader sets the fonts and the string that is written in the trailing block
			// below.
			stringBuilder.Append(ReportBuilder.BuildFishHeader(out fonts, out @string));
			string text = "";
			string esc_LF = StringTable.Lookup(-1153347414 ^ -1153043648);
			// The reduced width is added as text next to the value font's tag built from fonts[4]
			// and that width.
			stringBuilder.Append(StringTable.Lookup(unchecked(-716389800 + -112435898 ^ -828809074)) + num.ToString() + StringTable.Lookup(929713610 ^ 929706746) + ReportBuilder.FormatFontWithCount(fonts[4], num) + StringTable.Lookup(unchecked(2110446498 + 1761194998 ^ -423298830)));
			stringBuilder.Append(StringTable.Lookup(~-1800558093 ^ 1800860534) + ReportBuilder.FormatFontText(fonts[3], DateFormatter.Localize(txtTitle[0])) + StringTable.Lookup(-327712997 >> 2 ^ -81942440));
			stringBuilder.Append(StringTable.Lookup(1978091090 ^ 1978085860));
			stringBuilder.Append(StringTable.Lookup(-1111394284 ^ -1111106136) + text + StringTable.Lookup(27563423 ^ 27583221) + ReportBuilder.FormatFontText(fonts[3], DateFormatter.Localize(listItemText[0][0])) + StringTable.Lookup(-401431549 ^ -401419639));
			stringBuilder.Append(StringTable.Lookup(-(576519863) ^ -576215819) + text + StringTable.Lookup(594742422 - 1196792252 ^ -602077776) + DateFormatter.Localize(listItemValue[0][0][0]) + StringTable.Lookup(858704041 ^ 858701347));
			stringBuilder.Append(StringTable.Lookup(834309398 + 624135758 ^ 1458224856) + text + StringTable.Lookup(-133059626 + -240835125 ^ -373905717) + ReportBuilder.FormatFontText(fonts[3], DateFormatter.Localize(listItemText[0][1])) + StringTable.Lookup(-1275435421 ^ -1275457303));
			stringBuilder.Append(StringTable.Lookup(-846484689 ^ -846262637) + text + StringTable.Lookup(-1754510981 ^ -1754513903) + DateFormatter.Localize(listItemValue[0][0][1]) + StringTable.Lookup(-846484689 ^ -846471771));
			stringBuilder.Append(StringTable.Lookup(1981910893 ^ -457746420 ^ -1835622225));
			stringBuilder.Append(StringTable.Lookup(unchecked(-133059626 + -240835125) ^ -373905897));
			stringBuilder.Append(StringTable.Lookup(-(857769538) ^ -858006526) + text + StringTable.Lookup(-104945618 - 1107714996 ^ -1212665072) + ReportBuilder.FormatFontText(fonts[3], DateFormatter.Localize(listItemText[0][2])) + StringTable.Lookup(-104945618 - 1107714996 ^ -1212665104));
			stringBuilder.Append(StringTable.Lookup(-197545311 ^ -197322943) + text + StringTable.Lookup(-1545971126 ^ -1545982688) + DateFormatter.Localize(listItemValue[0][0][2]) + StringTable.Lookup(162344199 ^ 162356109));
			stringBuilder.Append(StringTable.Lookup(2044680029 ^ 2044666003));
			// These are the per-group column strings, with the same substring matching as in
			// BuildDetailedReport. Entry 0 is never read.
			string[] array = new string[]
			{
				"",
				StringTable.Lookup(594742422 - 1196792252 ^ -602046974),
				StringTable.Lookup(84131511 ^ 84351155),
				StringTable.Lookup(-814538896 + -1069752709 ^ -1884595217)
			};
			for (int i = 1; i < 4; i++)
			{
				if (listItemValue[i].Count > 0)
				{
					stringBuilder.Append(esc_LF);
					stringBuilder.Append(StringTable.Lookup(2039091161 ^ 2039392931) + ReportBuilder.FormatFontText(fonts[3], DateFormatter.Localize(txtTitle[i])) + StringTable.Lookup(950988412 ^ 950966754));
					stringBuilder.Append(StringTable.Lookup(1910004535 << 6 ^ 1981201014));
					for (int j = 0; j < listItemText[i].Count; j++)
					{
						if (array[i].IndexOf(j.ToString()) >= 0)
						{
							stringBuilder.Append(StringTable.Lookup(~-1800558093 ^ 1800859650) + ReportBuilder.FormatFontText(fonts[3], DateFormatter.Localize(listItemText[i][j])) + StringTable.Lookup(-(-1396360715) ^ 1396355201));
						}
						else
						{
							stringBuilder.Append(StringTable.Lookup(162344199 ^ 162446087) + ReportBuilder.FormatFontText(fonts[3], DateFormatter.Localize(listItemText[i][j])) + StringTable.Lookup(-1691478827 >> 4 ^ -105736249));
						}
					}
					stringBuilder.Append(StringTable.Lookup(~1022621565 ^ -1022591156));
					for (int k = 0; k < listItemValue[i].Count; k++)
					{
						stringBuilder.Append(StringTable.Lookup(1360857649 ^ 1360887175));
						// As in the detailed layout, row 0's length sets the column count for
						// every row of the group.
						for (int l = 0; l < listItemValue[i][0].Length; l++)
						{
							if (array[i].IndexOf(l.ToString()) >= 0)
							{
								stringBuilder.Append(StringTable.Lookup(-879648677 ^ -199639470 ^ 1066186817) + ReportBuilder.FormatFontText(fonts[4], DateFormatter.Localize(listItemValue[i][k][l])) + StringTable.Lookup(unchecked(-1318176706 + 828981431) ^ -489222529));
							}
							else
							{
								stringBuilder.Append(StringTable.Lookup(-595408859 >> 2 ^ -148847147) + ReportBuilder.FormatFontText(fonts[4], DateFormatter.Localize(listItemValue[i][k][l])) + StringTable.Lookup(1508667372 ^ 1508645222));
							}
						}
						stringBuilder.Append(StringTable.Lookup(-750728884 ^ 1004412117 ^ -392256937));
					}
				}
			}
			stringBuilder.Append(esc_LF);
			// Entry 3 is shown when value 4 or value 5 differs from its comparison string, and
			// entries 4 and 5 are then checked separately.
			if (listItemValue[0][0][4] != StringTable.Lookup(-122215347 ^ -122213101) || listItemValue[0][0][5] != StringTable.Lookup(350225000 ^ 350227254))
			{
				stringBuilder.Append(StringTable.Lookup(-1417658908 ^ 1732791139 ^ -859307727));
				stringBuilder.Append(StringTable.Lookup(-1068713136 ^ -1069015746) + ReportBuilder.FormatFontText(fonts[3], DateFormatter.Localize(listItemText[0][3])) + StringTable.Lookup(100863754 ^ 100891008));
				stringBuilder.Append(StringTable.Lookup(896373834 ^ 896086596) + DateFormatter.Localize(listItemValue[0][0][3]) + StringTable.Lookup(374314569 ^ 374333635));
				stringBuilder.Append(StringTable.Lookup(unchecked(927664226 + -768301629) ^ 159373803));
			}
			if (listItemValue[0][0][4] != StringTable.Lookup(-1720270940 << 5 ^ 785907166))
			{
				stringBuilder.Append(StringTable.Lookup(unchecked(927664226 + -768301629) ^ 159373715));
				stringBuilder.Append(StringTable.Lookup(-879648677 ^ -199639470 ^ 1066186913) + ReportBuilder.FormatFontText(fonts[3], DateFormatter.Localize(listItemText[0][4])) + StringTable.Lookup(-1068713136 ^ -1068708390));
				stringBuilder.Append(StringTable.Lookup(unchecked(-2078371942 + 773581978) ^ -1304503684) + DateFormatter.Localize(listItemValue[0][0][4]) + StringTable.Lookup(-819155823 ^ -1240794434 ^ 2032541861));
				stringBuilder.Append(StringTable.Lookup(906454158 ^ 906433344));
			}
			if (listItemValue[0][0][5] != StringTable.Lookup(unchecked(393959177 - -1621719892) ^ 2015681283))
			{
				stringBuilder.Append(StringTable.Lookup(~1658311210 ^ -1658299805));
				stringBuilder.Append(StringTable.Lookup(1978091090 ^ 1977868538) + ReportBuilder.FormatFontText(fonts[3], DateFormatter.Localize(listItemText[0][5])) + StringTable.Lookup(1910004535 << 6 ^ 1981201226));
				stringBuilder.Append(StringTable.Lookup(-2078371942 + 773581978 ^ -1304503684) + DateFormatter.Localize(listItemValue[0][0][5]) + StringTable.Lookup(-1318176706 + 828981431 ^ -489222529));
				stringBuilder.Append(StringTable.Lookup(2039091161 ^ 2039117847));
			}
			stringBuilder.Append(StringTable.Lookup(1511300783 ^ 1511319833));
			stringBuilder.Append(StringTable.Lookup(-819155823 ^ -1240794434 ^ 2032530583) + ReportBuilder.FormatFontText(fonts[3], DateFormatter.Localize(listItemText[0][6])) + StringTable.Lookup(929713610 ^ 929708864));
			stringBuilder.Append(StringTable.Lookup(unchecked(-814538896 + -1069752709) ^ -1884528871) + DateFormatter.Localize(listItemValue[0][0][6]) + StringTable.Lookup(-1266819133 << 1 ^ 1761331468));
			stringBuilder.Append(StringTable.Lookup(unchecked(1406176860 + -389432893) ^ 1016741841));
			// Entry 7 is written only when it is non-empty.
			if (listItemValue[0][0][7] != "")
			{
				stringBuilder.Append(StringTable.Lookup(1508667372 ^ 1508644954));
				stringBuilder.Append(StringTable.Lookup(unchecked(927664226 + -768301629) ^ 159124637) + ReportBuilder.FormatFontText(fonts[3], DateFormatter.Localize(listItemText[0][7])) + StringTable.Lookup(1978091090 ^ 1978085592));
				stringBuilder.Append(StringTable.Lookup(52893516 ^ 52737470) + DateFormatter.Localize(listItemValue[0][0][7]) + StringTable.Lookup(-438520386 ^ -438516940));
				stringBuilder.Append(StringTable.Lookup(-1068713136 ^ -1068708706));
			}
			// One separator comes before entries 8 and 9 when either has text.
			if (listItemValue[0][0][8] != "" || listItemValue[0][0][9] != "")
			{
				stringBuilder.Append(esc_LF);
			}
			if (listItemValue[0][0][8] != "")
			{
				stringBuilder.Append(StringTable.Lookup(-(-1396360715) ^ 1396596969));
				// Entry 8 is prefixed and has a substring replaced before localizing, as in the
				// detailed builder.
				stringBuilder.Append(StringTable.Lookup(-1726218022 ^ -1726437400) + DateFormatter.Localize(StringTable.Lookup(896373834 ^ 896086802) + listItemValue[0][0][8].Replace(StringTable.Lookup(-1271501576 << 2 ^ -791049200), StringTable.Lookup(unchecked(1027838609 - -1261341635) ^ -2005768060))) + StringTable.Lookup(-327712997 >> 2 ^ -81942196));
				stringBuilder.Append(StringTable.Lookup(unchecked(1406176860 + -389432893) ^ 1016741841));
			}
			if (listItemValue[0][0][9] != "")
			{
				stringBuilder.Append(StringTable.Lookup(-1545971126 ^ -1545667416));
				stringBuilder.Append(StringTable.Lookup(1205282887 << 6 ^ -171002126) + DateFormatter.Localize(listItemValue[0][0][9].Replace(StringTable.Lookup(1482816939 << 5 ^ 205490832), StringTable.Lookup(-133059626 + -240835125 ^ -373905551))) + StringTable.Lookup(-810616042 - 885720818 ^ -1696365906));
				stringBuilder.Append(StringTable.Lookup(-750728884 ^ 1004412117 ^ -392256937));
			}
			if (displayData.SignDescList[4].DescEnable && displayData.SignDescList[4].Desc != "")
			{
				// Unlike the detailed report, this description fragment carries no label count.
				stringBuilder.Append(StringTable.Lookup(unchecked(-716389800 + -112435898) ^ -828525518) + DateFormatter.Localize(displayData.SignDescList[4].Desc.Replace(StringTable.Lookup(1807523496 ^ 1807524184), StringTable.Lookup(-191023619 ^ -1115841486 ^ 1239473951))) + StringTable.Lookup(1579218386 << 2 ^ 2021892310));
			}
			if (displayData.SignDescList[4].SignEnable)
			{
				stringBuilder.Append(StringTable.Lookup(-1726218022 ^ -1726436606) + ReportBuilder.FormatFontText(fonts[3], StringTable.Lookup(594742422 - 1196792252 ^ -602285372)) + StringTable.Lookup(-697939460 + 2087301265 ^ 1389057759) + ReportBuilder.FormatFontText(fonts[3], StringTable.Lookup(-349265428 >> 1 ^ -174851682)) + StringTable.Lookup(-(857769538) ^ -857938246));
			}
			stringBuilder.Append(StringTable.Lookup(-401431549 ^ -401419285));
			// The phone and address selection, fonts and localization match the detailed builder.
			if (displayData.Tel == 3 || displayData.Address == 3)
			{
				string text2 = "";
				if (displayData.Tel == 3)
				{
					text2 = text2 + ReportBuilder.FormatFontText(fonts[1], DateFormatter.Localize(displayData.TelText)) + StringTable.Lookup(84131511 ^ 84133991);
				}
				if (displayData.Address == 3)
				{
					text2 = text2 + ReportBuilder.FormatFontText(fonts[2], displayData.AddressText) + StringTable.Lookup(-2113049536 ^ -2113070448);
				}
				stringBuilder.Append(StringTable.Lookup(-1068713136 ^ -1068708692));
				stringBuilder.Append(StringTable.Lookup(964503126 ^ 964513916) + text2 + StringTable.Lookup(unchecked(-2078371942 + 773581978) ^ -1304819010));
				stringBuilder.Append(StringTable.Lookup(1712808650 ^ 1712788516));
			}
			// The fish header's string is always written here. The detailed report instead places
			// its header string behind the licensing check.
			stringBuilder.Append(StringTable.Lookup(unchecked(1721140024 - 1944029627) ^ -222922341) + @string + StringTable.Lookup(929713610 ^ 929746028));
			stringBuilder.Append(StringTable.Lookup(1876124041 ^ 1876104767));
			// ClubConfiguration.SettingText02 is inserted as-is, without localizing.
			stringBuilder.Append(StringTable.Lookup(1511300783 ^ 1511011301) + ClubConfiguration.SettingText02 + StringTable.Lookup(929713610 ^ 929708088));
			stringBuilder.Append(StringTable.Lookup(1996865144 ^ 1996868022));
			stringBuilder.Append(StringTable.Lookup(unchecked(-1228062940 + 965134725) ^ -262897855));
			stringBuilder.Append(StringTable.Lookup(-1754510981 ^ -1754525121));
			return stringBuilder.ToString();
		}

		/// <summary>
		/// shopName becomes the title. txtTitleText gives the table's column headers and
		/// txtTitleValue its rows. sFooterText and sFooterValue are parallel lists that need at
		/// least nine entries each, indexes 0 to 8. Indexes 9 and 10 are read only when sFooterText
		/// has more than nine entries.
		/// </summary>
		public static string BuildSummaryReport(string shopName, List<string> txtTitleText, List<string[]> txtTitleValue, List<string> sFooterText, List<string> sFooterValue)
		{
			DisplayInfo displayData = Utils.DisplayData;
			// int.Parse throws here on a non-numeric FishWidth. The reduced width is computed as
			// in BuildCompactReport.
			int num = int.Parse(displayData.FishWidth);
			num -= 6;
			string @string = "";
			Font[] fonts = new Font[5];
			StringBuilder stringBuilder = new StringBuilder();
			stringBuilder.Append(ReportBuilder.BuildFishHeader(out fonts, out @string));
			stringBuilder.Append(StringTable.Lookup(961115649 ^ 961087761) + num.ToString() + StringTable.Lookup(-819155823 ^ -1240794434 ^ 2032544031) + ReportBuilder.FormatFontWithCount(fonts[4], num) + StringTable.Lookup(84131511 ^ 84134365));
			stringBuilder.Append(StringTable.Lookup(-1691478827 >> 4 ^ -105736453));
			// The shop name is localized and formatted with fonts[3] as the report title.
			stringBuilder.Append(StringTable.Lookup(1209383756 ^ 1209407988) + ReportBuilder.FormatFontText(fonts[3], DateFormatter.Localize(shopName)) + StringTable.Lookup(1275228544 << 4 ^ -1071157622));
			stringBuilder.Append(StringTable.Lookup(950988412 ^ 950966706));
			stringBuilder.Append(StringTable.Lookup(-819155823 ^ -1240794434 ^ 2032542105));
			// Footer pairs 0, 1 and 2 come before the table. Each is written as one cell: the
			// formatted label followed directly by the localized value in plain form.
			stringBuilder.Append(StringTable.Lookup(-933272259 << 3 ^ 1123582778) + ReportBuilder.FormatFontText(fonts[3], DateFormatter.Localize(sFooterText[0])) + DateFormatter.Localize(sFooterValue[0]) + StringTable.Lookup(1996865144 ^ 1996867826));
			stringBuilder.Append(StringTable.Lookup(-1266819133 << 1 ^ 1761331272));
			stringBuilder.Append(StringTable.Lookup(746483386 ^ 746461452));
			stringBuilder.Append(StringTable.Lookup(-197545311 ^ -197519245) + ReportBuilder.FormatFontText(fonts[3], DateFormatter.Localize(sFooterText[1])) + DateFormatter.Localize(sFooterValue[1]) + StringTable.Lookup(1310811713 >> 5 ^ 40992184));
			stringBuilder.Append(StringTable.Lookup(100863754 ^ 100890820));
			stringBuilder.Append(StringTable.Lookup(-549711858 ^ -549689416));
			stringBuilder.Append(StringTable.Lookup(-430918399 ^ 750405468 ^ -890677105) + ReportBuilder.FormatFontText(fonts[3], DateFormatter.Localize(sFooterText[2])) + DateFormatter.Localize(sFooterValue[2]) + StringTable.Lookup(-1196863316 >> 6 ^ -18689080));
			stringBuilder.Append(StringTable.Lookup(-1754510981 ^ -1754513739));
			stringBuilder.Append(StringTable.Lookup(unchecked(-104945618 - 1107714996) ^ -1212664884));
			// Each header text becomes one cell in fonts[3]. No columns are selected for alternate
			// fragments here, unlike the grouped tables.
			foreach (string text in txtTitleText)
			{
				stringBuilder.Append(StringTable.Lookup(-549711858 ^ -549485042) + ReportBuilder.FormatFontText(fonts[3], DateFormatter.Localize(text)) + StringTable.Lookup(964503126 ^ 964514012));
			}
			stringBuilder.Append(StringTable.Lookup(-162893259 ^ -162920965));
			// Each entry of txtTitleValue becomes a row. An empty list leaves only the header row.
			for (int i = 0; i < txtTitleValue.Count; i++)
			{
				stringBuilder.Append(StringTable.Lookup(-381975925 >> 4 ^ -23867490));
				// The column count comes from the first row, so every row must have at least as
				// many values as row 0.
				for (int j = 0; j < txtTitleValue[0].Length; j++)
				{
					stringBuilder.Append(StringTable.Lookup(unchecked(-380506184 - 1210569707) ^ -1590773155) + ReportBuilder.FormatFontText(fonts[4], DateFormatter.Localize(txtTitleValue[i][j])) + StringTable.Lookup(-162893259 ^ -162921281));
				}
				stringBuilder.Append(StringTable.Lookup(-1726218022 ^ -1726187756));
			}
			// Pair 3 is shown when value 4 or value 5 differs from its comparison string. Its
			// value is formatted with fonts[3] like the label.
			if (sFooterValue[4] != StringTable.Lookup(1783396402 ^ 1783394668) || sFooterValue[5] != StringTable.Lookup(unchecked(1318971171 + -2029881534) ^ -710912197))
			{
				stringBuilder.Append(StringTable.Lookup(-(1200136604) ^ -1200360558) + ReportBuilder.FormatFontText(fonts[3], DateFormatter.Localize(sFooterText[3])) + StringTable.Lookup(927664226 + -768301629 ^ 159055901) + ReportBuilder.FormatFontText(fonts[3], DateFormatter.Localize(sFooterValue[3])) + StringTable.Lookup(2044680029 ^ 2044666051));
			}
			// Pair 4 is written only when value 4 differs from its comparison string. The value is
			// localized but not font-formatted.
			if (sFooterValue[4] != StringTable.Lookup(-430918399 ^ 750405468 ^ -890569981))
			{
				stringBuilder.Append(StringTable.Lookup(unchecked(-380506184 - 1210569707) ^ -1590774359) + ReportBuilder.FormatFontText(fonts[3], DateFormatter.Localize(sFooterText[4])) + StringTable.Lookup(-1446505253 ^ -1446200707) + DateFormatter.Localize(sFooterValue[4]) + StringTable.Lookup(-595408859 >> 2 ^ -148847209));
			}
			// Pair 5 follows the same rule with its own comparison string.
			if (sFooterValue[5] != StringTable.Lookup(unchecked(2031975690 + -1789757981) ^ 242219955))
			{
				stringBuilder.Append(StringTable.Lookup(-1111394284 ^ -1111107984) + ReportBuilder.FormatFontText(fonts[3], DateFormatter.Localize(sFooterText[5])) + StringTable.Lookup(-428451128 ^ -428673938) + DateFormatter.Localize(sFooterValue[5]) + StringTable.Lookup(1209383756 ^ 1209388242));
			}
			// Pairs 6 and 7 are always written. Value 6 is font-formatted, while value 7 is only
			// localized.
			stringBuilder.Append(StringTable.Lookup(-(-585647274) ^ 585951766) + ReportBuilder.FormatFontText(fonts[3], DateFormatter.Localize(sFooterText[6])) + StringTable.Lookup(-1754510981 ^ -1754732667) + ReportBuilder.FormatFontText(fonts[3], DateFormatter.Localize(sFooterValue[6])) + StringTable.Lookup(503590604 ^ 591637966 ^ 1028125852));
			stringBuilder.Append(StringTable.Lookup(-1111394284 ^ -1111107778) + ReportBuilder.FormatFontText(fonts[3], DateFormatter.Localize(sFooterText[7])) + StringTable.Lookup(1797080488 ^ 1797082030) + DateFormatter.Localize(sFooterValue[7]) + StringTable.Lookup(1810673738 ^ 1810679764));
			// Pairs 9 and 10 depend on the label list's count only. sFooterValue must hold
			// matching entries whenever this branch runs.
			if (sFooterText.Count > 9)
			{
				stringBuilder.Append(StringTable.Lookup(-438520386 ^ -438822142) + ReportBuilder.FormatFontText(fonts[3], DateFormatter.Localize(sFooterText[9])) + StringTable.Lookup(-(857769538) ^ -858007744) + ReportBuilder.FormatFontText(fonts[3], DateFormatter.Localize(sFooterValue[9])) + StringTable.Lookup(1482816939 << 5 ^ 205505278));
				stringBuilder.Append(StringTable.Lookup(1978091090 ^ 1977870712) + ReportBuilder.FormatFontText(fonts[3], DateFormatter.Localize(sFooterText[10])) + StringTable.Lookup(-1726218022 ^ -1726214436) + DateFormatter.Localize(sFooterValue[10]) + StringTable.Lookup(unchecked(-1785684659 + -486603352) ^ 2022692203));
			}
			// Pair 8 prints only when its value is non-empty. One looked-up substring in the value
			// is replaced before localizing.
			if (sFooterValue[8] != "")
			{
				stringBuilder.Append(StringTable.Lookup(~1591802442 ^ -1592021479) + ReportBuilder.FormatFontText(fonts[3], DateFormatter.Localize(sFooterText[8])) + StringTable.Lookup(-819155823 ^ -1240794434 ^ 2032556073) + DateFormatter.Localize(sFooterValue[8].Replace(StringTable.Lookup(-1196863316 >> 6 ^ -18703694), StringTable.Lookup(1810673738 ^ 1810679450))) + StringTable.Lookup(-707680340 ^ -707669966));
			}
			// The description, signature, contact and trailing sections follow BuildCompactReport,
			// including the unconditional SettingText02 block.
			if (displayData.SignDescList[4].DescEnable && displayData.SignDescList[4].Desc != "")
			{
				stringBuilder.Append(StringTable.Lookup(-750728884 ^ 1004412117 ^ -392528331) + DateFormatter.Localize(displayData.SignDescList[4].Desc.Replace(StringTable.Lookup(2044680029 ^ 2044684461), StringTable.Lookup(1327501961 ^ 1327522905))) + StringTable.Lookup(unchecked(1686784721 - 1052356544) ^ 634449039));
			}
			if (displayData.SignDescList[4].SignEnable)
			{
				stringBuilder.Append(StringTable.Lookup(1310811713 >> 5 ^ 41263338) + ReportBuilder.FormatFontText(fonts[3], StringTable.Lookup(1807523496 ^ 1807234742)) + StringTable.Lookup(-1068713136 ^ -1069017342) + ReportBuilder.FormatFontText(fonts[3], StringTable.Lookup(-259600274 << 6 ^ 565228264)) + StringTable.Lookup(1681624609 ^ 1681396005));
			}
			stringBuilder.Append(StringTable.Lookup(~1658311210 ^ -1658299843));
			// The contact block is added if Tel or Address equals 3. The phone is localized and
			// the address is not.
			if (displayData.Tel == 3 || displayData.Address == 3)
			{
				string text = "";
				if (displayData.Tel == 3)
				{
					text = text + ReportBuilder.FormatFontText(fonts[1], DateFormatter.Localize(displayData.TelText)) + StringTable.Lookup(~1792198824 ^ -1792196217);
				}
				if (displayData.Address == 3)
				{
					text = text + ReportBuilder.FormatFontText(fonts[2], displayData.AddressText) + StringTable.Lookup(1327501961 ^ 1327522905);
				}
				stringBuilder.Append(StringTable.Lookup(~1591802442 ^ -1591774647));
				stringBuilder.Append(StringTable.Lookup(-162893259 ^ -162921441) + text + StringTable.Lookup(unchecked(1318971171 + -2029881534) ^ -710924049));
				stringBuilder.Append(StringTable.Lookup(1327501961 ^ 1327522919));
			}
			// The fish header's out string is written here, followed by the fixed closing
			// fragments.
			stringBuilder.Append(StringTable.Lookup(-707680340 ^ -707713206) + @string + StringTable.Lookup(-1568227802 >> 6 ^ -24470690));
			stringBuilder.Append(StringTable.Lookup(1482816939 << 5 ^ 205505238));
			stringBuilder.Append(StringTable.Lookup(-197545311 ^ -197320725) + ClubConfiguration.SettingText02 + StringTable.Lookup(-492062120 >> 4 ^ -30749097));
			stringBuilder.Append(StringTable.Lookup(-(857769538) ^ -857797008));
			stringBuilder.Append(StringTable.Lookup(503590604 ^ 591637966 ^ 1028125930));
			stringBuilder.Append(StringTable.Lookup(746483386 ^ 746468862));
			return stringBuilder.ToString();
		}
	}
}
