/*
 * Builds, once per type initialization, the static lookup tables that this part of the partial
 * class Person keeps: the public SortItem arrays SortItemsQueue, SortItemsClub, SortItemsGame,
 * SortItemsCharge and SortItemsAcademy, the private TitleSegments strings, and the private
 * SexTitleLabel. Each SortItem takes two strings from Resources2.StringTable.Lookup plus a boolean
 * flag, and each lookup key is a constant integer expression folded at compile time. Where such an
 * expression overflows int, it needs unchecked: 679281331 + 1639374175 = 2318655506 is above
 * int.MaxValue, so without unchecked the constant would not compile. C# runs static field
 * initializers in textual order, so every array exists before SexTitleLabel calls GetSexTitleDB.
 * If that call or any Lookup throws, the whole type initializer fails, and later uses of Person's
 * statics raise TypeInitializationException. The arrays are public, mutable and shared, so
 * replacing an element or a field changes what every caller reads.
 */
using System.Data.SqlTypes;
using System.Windows.Forms;

using ValdaLor.Classes;
using ValdaLor.Code;
using ValdaLor.Controls;
using System.Drawing.Imaging;
using Newtonsoft.Json;

namespace MiviZo
{
	/// <summary>
	/// 业务类-会员
	/// </summary>
	public partial class Person : IEntity
	{

		#region 静态变量
		/// <summary>
		/// 会员信息选项
		/// </summary>
		public static SortItem[] SortItemsQueue = new SortItem[]
		{
			new SortItem(Resources2.StringTable.Lookup(158355826 ^ 158871540), Resources2.StringTable.Lookup(-849624218 << 6 ^ 1458769298), false),
			new SortItem(Resources2.StringTable.Lookup(-1261680216 ^ -1261827194), Resources2.StringTable.Lookup(52893516 ^ 52604294), true),
			new SortItem(Resources2.StringTable.Lookup(-1153347414 ^ -1152970030), Resources2.StringTable.Lookup(-2113049536 ^ -2113198012), false),
			new SortItem(Resources2.StringTable.Lookup(350225000 ^ 350467670), Resources2.StringTable.Lookup(1810673738 ^ 1810664940), true),
			new SortItem(Resources2.StringTable.Lookup(-124909366 + 2041334243 ^ 1916397261), Resources2.StringTable.Lookup(-1068713136 ^ -1068537266), true),
			new SortItem(Resources2.StringTable.Lookup(-492062120 >> 4 ^ -30607051), Resources2.StringTable.Lookup(47368935 << 5 ^ 1516182136), true),
			new SortItem(Resources2.StringTable.Lookup(-(-585647274) ^ 585889600), Resources2.StringTable.Lookup(47368935 << 5 ^ 1516081066), true),
			new SortItem(Resources2.StringTable.Lookup(-1754510981 ^ -1754658005), Resources2.StringTable.Lookup(594742422 - 1196792252 ^ -602196880), true),
			new SortItem(Resources2.StringTable.Lookup(691493367 ^ 692003935), Resources2.StringTable.Lookup(~1022621565 ^ -1023117452), true),
			new SortItem(Resources2.StringTable.Lookup(-1545971126 ^ -1545998646), Resources2.StringTable.Lookup(-(1693002687) ^ -1693225303), true),
			new SortItem(Resources2.StringTable.Lookup(1308560634 ^ 1308184118), Resources2.StringTable.Lookup(1978091090 ^ 1978104622), true),
			new SortItem(Resources2.StringTable.Lookup(1807523496 ^ 1807408202), Resources2.StringTable.Lookup(1876124041 ^ 1876240211), false),
			new SortItem(Resources2.StringTable.Lookup(929713610 ^ 929828658), Resources2.StringTable.Lookup(158355826 ^ 158734230), true),
			new SortItem(Resources2.StringTable.Lookup(651865786 ^ 651350992), Resources2.StringTable.Lookup(-1111394284 ^ -1110837242), false),
			new SortItem(Resources2.StringTable.Lookup(-933272259 << 3 ^ 1123243104), Resources2.StringTable.Lookup(~-1800558093 ^ 1801115154), true),
			new SortItem(Resources2.StringTable.Lookup(1807523496 ^ 1807016830), Resources2.StringTable.Lookup(-381975925 >> 4 ^ -23381986), true),
			new SortItem(Resources2.StringTable.Lookup(-2069325192 ^ -2069829760), Resources2.StringTable.Lookup(52893516 ^ 53450498), true),
			new SortItem(Resources2.StringTable.Lookup(-438520386 ^ -438634742), Resources2.StringTable.Lookup(-1318176706 + 828981431 ^ -489603505), false),
			new SortItem(Resources2.StringTable.Lookup(-1278185686 ^ -1277809608), Resources2.StringTable.Lookup(1810673738 ^ 1810664210), false),
			new SortItem(Resources2.StringTable.Lookup(-933272259 << 3 ^ 1123904222), Resources2.StringTable.Lookup(-191023619 ^ -1115841486 ^ 1239454949), false),
			new SortItem(Resources2.StringTable.Lookup(393959177 - -1621719892 ^ 2016193615), Resources2.StringTable.Lookup(-750728884 ^ 1004412117 ^ -392560015), true)
		};



		/// <summary>
		/// 会员信息选项
		/// </summary>
		public static SortItem[] SortItemsClub = new SortItem[]
		{
			new SortItem(Resources2.StringTable.Lookup(-1726218022 ^ -1726710180), Resources2.StringTable.Lookup(858704041 ^ 858594491), false),
			new SortItem(Resources2.StringTable.Lookup(-122215347 ^ -122591645), Resources2.StringTable.Lookup(84131511 ^ 84280445), true),
			new SortItem(Resources2.StringTable.Lookup(-162893259 ^ -162779059), Resources2.StringTable.Lookup(-1595378260 ^ -687314642 ^ 2011416006), true),
			new SortItem(Resources2.StringTable.Lookup(1686784721 - 1052356544 ^ 634971715), Resources2.StringTable.Lookup(1783396402 ^ 1782905936), false),
			new SortItem(Resources2.StringTable.Lookup(unchecked(679281331 + 1639374175) ^ -1976544212), Resources2.StringTable.Lookup(-438520386 ^ -438532072), true),
			new SortItem(Resources2.StringTable.Lookup(-85738764 ^ -85979500), Resources2.StringTable.Lookup(1924645028 << 4 ^ 729799518), true),
			new SortItem(Resources2.StringTable.Lookup(1508667372 ^ 1508519292), Resources2.StringTable.Lookup(-1691478827 >> 4 ^ -105601067), true),
			new SortItem(Resources2.StringTable.Lookup(896373834 ^ 896411552), Resources2.StringTable.Lookup(-1446505253 ^ -1446197359), true),
			new SortItem(Resources2.StringTable.Lookup(-697939460 + 2087301265 ^ 1388887949), Resources2.StringTable.Lookup(1482816939 << 5 ^ 205218616), true),
			new SortItem(Resources2.StringTable.Lookup(1996865144 ^ 1997389906), Resources2.StringTable.Lookup(374314569 ^ 374031679), true),
			new SortItem(Resources2.StringTable.Lookup(-(-585647274) ^ 585120482), Resources2.StringTable.Lookup(1994105257 ^ 1994355257), true),
			new SortItem(Resources2.StringTable.Lookup(1168111894 >> 6 ^ 17841588), Resources2.StringTable.Lookup(-1737614412 ^ -1737990882), true),
			new SortItem(Resources2.StringTable.Lookup(2031975690 + -1789757981 ^ 241667909), Resources2.StringTable.Lookup(-(576519863) ^ -575963457), true),
			new SortItem(Resources2.StringTable.Lookup(-455842963 ^ -455616531), Resources2.StringTable.Lookup(~1591802442 ^ -1592082595), true),
			new SortItem(Resources2.StringTable.Lookup(-1595378260 ^ -687314642 ^ 2011586126), Resources2.StringTable.Lookup(-183091928 >> 3 ^ -22873383), true),
			new SortItem(Resources2.StringTable.Lookup(2039091161 ^ 2039237947), Resources2.StringTable.Lookup(-1153347414 ^ -1152969104), false),
			new SortItem(Resources2.StringTable.Lookup(2044680029 ^ 2044269989), Resources2.StringTable.Lookup(52893516 ^ 52515240), true),
			new SortItem(Resources2.StringTable.Lookup(1508667372 ^ 1508119174), Resources2.StringTable.Lookup(1910004535 << 6 ^ 1981697490), false),
			new SortItem(Resources2.StringTable.Lookup(1797080488 ^ 1796552736), Resources2.StringTable.Lookup(-750728884 ^ 1004412117 ^ -392800889), false),
			new SortItem(Resources2.StringTable.Lookup(-1111394284 ^ -1110899262), Resources2.StringTable.Lookup(-1568227802 >> 6 ^ -24995122), true),
			new SortItem(Resources2.StringTable.Lookup(594742422 - 1196792252 ^ -602599646), Resources2.StringTable.Lookup(106917611 ^ 106426021), true),
			new SortItem(Resources2.StringTable.Lookup(594742422 - 1196792252 ^ -602197906), Resources2.StringTable.Lookup(-814538896 + -1069752709 ^ -1884701871), true),
			new SortItem(Resources2.StringTable.Lookup(-1593856187 << 2 ^ -2080834042), Resources2.StringTable.Lookup(-1278185686 ^ -1278192526), false),
			new SortItem(Resources2.StringTable.Lookup(834309398 + 624135758 ^ 1458067538), Resources2.StringTable.Lookup(896373834 ^ 896379232), false),
			new SortItem(Resources2.StringTable.Lookup(-1271501576 << 2 ^ -791556622), Resources2.StringTable.Lookup(-438520386 ^ -438803882), true)
		};



		/// <summary>
		/// 会员信息选项
		/// </summary>
		public static SortItem[] SortItemsGame = new SortItem[]
		{
			new SortItem(Resources2.StringTable.Lookup(1783396402 ^ 1782843060), Resources2.StringTable.Lookup(1760833562 ^ 1761076232), false),
			new SortItem(Resources2.StringTable.Lookup(-85738764 ^ -85591846), Resources2.StringTable.Lookup(350225000 ^ 350599330), true),
			new SortItem(Resources2.StringTable.Lookup(~1792198824 ^ -1792314065), Resources2.StringTable.Lookup(1996865144 ^ 1996749436), false),
			new SortItem(Resources2.StringTable.Lookup(2044680029 ^ 2044519267), Resources2.StringTable.Lookup(-1737614412 ^ -1737611758), true),
			new SortItem(Resources2.StringTable.Lookup(-(576519863) ^ -576670423), Resources2.StringTable.Lookup(-1359667473 ^ -350270671 ^ 1172931776), true),
			new SortItem(Resources2.StringTable.Lookup(-85738764 ^ -85591964), Resources2.StringTable.Lookup(-11866580 ^ -11753292), true),
			new SortItem(Resources2.StringTable.Lookup(-819155823 ^ -1240794434 ^ 2032526789), Resources2.StringTable.Lookup(-1111394284 ^ -1111119010), true),
			new SortItem(Resources2.StringTable.Lookup(-162893259 ^ -162779035), Resources2.StringTable.Lookup(-750728884 ^ 1004412117 ^ -392654029), true),
			new SortItem(Resources2.StringTable.Lookup(-1545971126 ^ -1545998646), Resources2.StringTable.Lookup(-814538896 + -1069752709 ^ -1884666109), true),
			new SortItem(Resources2.StringTable.Lookup(-2113049536 ^ -2113196404), Resources2.StringTable.Lookup(1318971171 + -2029881534 ^ -710909159), true),
			new SortItem(Resources2.StringTable.Lookup(651865786 ^ 652012632), Resources2.StringTable.Lookup(-819155823 ^ -1240794434 ^ 2032144629), false),
			new SortItem(Resources2.StringTable.Lookup(929713610 ^ 929828658), Resources2.StringTable.Lookup(-(1200136604) ^ -1200547712), true),
			new SortItem(Resources2.StringTable.Lookup(1250356520 ^ 1250857026), Resources2.StringTable.Lookup(~1792198824 ^ -1792690363), false),
			new SortItem(Resources2.StringTable.Lookup(-183091928 >> 3 ^ -22365651), Resources2.StringTable.Lookup(-696113402 - -692575843 ^ -4029065), false),
			new SortItem(Resources2.StringTable.Lookup(~-355483394 ^ 355892661), Resources2.StringTable.Lookup(~1792198824 ^ -1792314899), true),
			new SortItem(Resources2.StringTable.Lookup(906454158 ^ 906045340), Resources2.StringTable.Lookup(1810673738 ^ 1810664210), false),
			new SortItem(Resources2.StringTable.Lookup(834309398 + 624135758 ^ 1458067538), Resources2.StringTable.Lookup(1482816939 << 5 ^ 205490250), false),
			new SortItem(Resources2.StringTable.Lookup(-1261680216 ^ -1262209094), Resources2.StringTable.Lookup(1681624609 ^ 1681873353), true),
			new SortItem(Resources2.StringTable.Lookup(1508667372 ^ 1508119080), Resources2.StringTable.Lookup(503590604 ^ 591637966 ^ 1027655398), true)
		};



		/// <summary>
		/// 会员信息选项
		/// </summary>
		public static SortItem[] SortItemsCharge = new SortItem[]
		{
			new SortItem(Resources2.StringTable.Lookup(-492062120 >> 4 ^ -31275741), Resources2.StringTable.Lookup(1308560634 ^ 1308416232), false),
			new SortItem(Resources2.StringTable.Lookup(1308560634 ^ 1308184276), Resources2.StringTable.Lookup(52893516 ^ 52604294), true),
			new SortItem(Resources2.StringTable.Lookup(961115649 ^ 961492089), Resources2.StringTable.Lookup(-1568227802 >> 6 ^ -24355076), false),
			new SortItem(Resources2.StringTable.Lookup(-1754510981 ^ -1754268347), Resources2.StringTable.Lookup(-819155823 ^ -1240794434 ^ 2032561033), true),
			new SortItem(Resources2.StringTable.Lookup(1147614120 ^ 1147439048), Resources2.StringTable.Lookup(-1060325396 ^ -1060149518), true),
			new SortItem(Resources2.StringTable.Lookup(1147614120 ^ 1147236664), Resources2.StringTable.Lookup(-2069325192 ^ -2068914976), true),
			new SortItem(Resources2.StringTable.Lookup(651865786 ^ 651763024), Resources2.StringTable.Lookup(~-573373620 ^ 573059065), true),
			new SortItem(Resources2.StringTable.Lookup(100863754 ^ 100944394), Resources2.StringTable.Lookup(651865786 ^ 652114146), true),
			new SortItem(Resources2.StringTable.Lookup(-(1693002687) ^ -1693411823), Resources2.StringTable.Lookup(964503126 ^ 964387068), true),
			new SortItem(Resources2.StringTable.Lookup(1996865144 ^ 1996884728), Resources2.StringTable.Lookup(-846484689 ^ -846327353), true),
			new SortItem(Resources2.StringTable.Lookup(-(1200136604) ^ -1200546648), Resources2.StringTable.Lookup(-133059626 + -240835125 ^ -373887779), true),
			new SortItem(Resources2.StringTable.Lookup(1721140024 - 1944029627 ^ -223298657), Resources2.StringTable.Lookup(-455842963 ^ -455989833), false),
			new SortItem(Resources2.StringTable.Lookup(-696113402 - -692575843 ^ -3389551), Resources2.StringTable.Lookup(746483386 ^ 746072158), true),
			new SortItem(Resources2.StringTable.Lookup(-814538896 + -1069752709 ^ -1884847999), Resources2.StringTable.Lookup(unchecked(679281331 + 1639374175) ^ -1975820288), false),
			new SortItem(Resources2.StringTable.Lookup(~1792198824 ^ -1792718113), Resources2.StringTable.Lookup(-1271501576 << 2 ^ -791596034), false),
			new SortItem(Resources2.StringTable.Lookup(929713610 ^ 929828734), Resources2.StringTable.Lookup(158355826 ^ 158734280), true),
			new SortItem(Resources2.StringTable.Lookup(961115649 ^ 961492243), Resources2.StringTable.Lookup(1275228544 << 4 ^ -1071176872), false),
			new SortItem(Resources2.StringTable.Lookup(1721140024 - 1944029627 ^ -223298997), Resources2.StringTable.Lookup(-1545971126 ^ -1545967776), false),
			new SortItem(Resources2.StringTable.Lookup(-(1693002687) ^ -1692489133), Resources2.StringTable.Lookup(1275228544 << 4 ^ -1071394840), true),
			new SortItem(Resources2.StringTable.Lookup(-1275435421 ^ -1275978841), Resources2.StringTable.Lookup(~1658311210 ^ -1657996785), true),
			new SortItem(Resources2.StringTable.Lookup(-1068713136 ^ -1069234540), Resources2.StringTable.Lookup(906454158 ^ 905978218), true)
		};



		/// <summary>
		/// 业务类-会员-初始化静态属性集
		/// </summary>
		public static SortItem[] SortItemsAcademy = new SortItem[]
		{
			new SortItem(Resources2.StringTable.Lookup(~-573373620 ^ 572817973), Resources2.StringTable.Lookup(-104945618 - 1107714996 ^ -1212444568), false),
			new SortItem(Resources2.StringTable.Lookup(-(1441010648) ^ -1440895482), Resources2.StringTable.Lookup(-492062120 >> 4 ^ -30473873), true),
			new SortItem(Resources2.StringTable.Lookup(-1737614412 ^ -1737991732), Resources2.StringTable.Lookup(-1720270940 << 5 ^ 785657284), true),
			new SortItem(Resources2.StringTable.Lookup(-810616042 - 885720818 ^ -1696579558), Resources2.StringTable.Lookup(-2078371942 + 773581978 ^ -1304804974), true),
			new SortItem(Resources2.StringTable.Lookup(~1022621565 ^ -1022378782), Resources2.StringTable.Lookup(374314569 ^ 374097751), true),
			new SortItem(Resources2.StringTable.Lookup(-104945618 - 1107714996 ^ -1212283158), Resources2.StringTable.Lookup(-85738764 ^ -85590932), true),
			new SortItem(Resources2.StringTable.Lookup(-929966925 ^ -929929383), Resources2.StringTable.Lookup(-492062120 >> 4 ^ -30512913), true),
			new SortItem(Resources2.StringTable.Lookup(-1754510981 ^ -1754592133), Resources2.StringTable.Lookup(158355826 ^ 158631722), true),
			new SortItem(Resources2.StringTable.Lookup(-1266819133 << 1 ^ 1760805292), Resources2.StringTable.Lookup(-349265428 >> 1 ^ -174881920), true),
			new SortItem(Resources2.StringTable.Lookup(~1792198824 ^ -1792314105), Resources2.StringTable.Lookup(-1111394284 ^ -1111015746), true),
			new SortItem(Resources2.StringTable.Lookup(-610078298 ^ -609580018), Resources2.StringTable.Lookup(-1266819133 << 1 ^ 1760804976), true),
			new SortItem(Resources2.StringTable.Lookup(691493367 ^ 691334519), Resources2.StringTable.Lookup(1760833562 ^ 1760660210), true),
			new SortItem(Resources2.StringTable.Lookup(-933272259 << 3 ^ 1123904292), Resources2.StringTable.Lookup(52893516 ^ 52898352), true),
			new SortItem(Resources2.StringTable.Lookup(1406176860 + -389432893 ^ 1016859389), Resources2.StringTable.Lookup(929713610 ^ 929827600), false),
			new SortItem(Resources2.StringTable.Lookup(-549711858 ^ -549825802), Resources2.StringTable.Lookup(594742422 - 1196792252 ^ -602196930), true),
			new SortItem(Resources2.StringTable.Lookup(1228991782 ^ 1229492300), Resources2.StringTable.Lookup(1275228544 << 4 ^ -1070622702), false),
			new SortItem(Resources2.StringTable.Lookup(1924645028 << 4 ^ 729053128), Resources2.StringTable.Lookup(158355826 ^ 158912876), false),
			new SortItem(Resources2.StringTable.Lookup(858704041 ^ 858174847), Resources2.StringTable.Lookup(1981910893 ^ -457746420 ^ -1835116713), true),
			new SortItem(Resources2.StringTable.Lookup(2031975690 + -1789757981 ^ 241807449), Resources2.StringTable.Lookup(961115649 ^ 961491131), true),
			new SortItem(Resources2.StringTable.Lookup(1721140024 - 1944029627 ^ -223298961), Resources2.StringTable.Lookup(-929966925 ^ -929959957), false),
			new SortItem(Resources2.StringTable.Lookup(1228991782 ^ 1229368848), Resources2.StringTable.Lookup(-1292197393 ^ -1292198715), false),
			new SortItem(Resources2.StringTable.Lookup(1228991782 ^ 1229493044), Resources2.StringTable.Lookup(350225000 ^ 350541184), true)
		};



		/// <summary>
		/// Holds six strings taken from Resources2.StringTable.Lookup with constant keys; being
		/// private, it can be read only from code inside Person. It is declared above
		/// SexTitleLabel, so the textual order of static initializers fills it first. Code reached
		/// through the GetSexTitleDB call during that label's initialization therefore already sees
		/// a filled array rather than null.
		/// </summary>
		private static string[] TitleSegments = new string[]
		{
			Resources2.StringTable.Lookup(1406176860 + -389432893 ^ 1016948121),
			Resources2.StringTable.Lookup(-492062120 >> 4 ^ -30863461),
			Resources2.StringTable.Lookup(1810673738 ^ 1810826282),
			Resources2.StringTable.Lookup(1310811713 >> 5 ^ 41371978),
			Resources2.StringTable.Lookup(unchecked(679281331 + 1639374175) ^ -1975804360),
			Resources2.StringTable.Lookup(-1196863316 >> 6 ^ -18162934)
		};



		/// <summary>
		/// 性别称呼
		/// </summary>
		private static string SexTitleLabel = Resources2.StringTable.Lookup(651865786 ^ 651307732) + GetSexTitleDB() + Resources2.StringTable.Lookup(unchecked(834309398 + 624135758) ^ 1457954788);

						
		#endregion

	}
}
