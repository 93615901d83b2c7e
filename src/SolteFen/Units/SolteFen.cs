/*
 * Provides a static color toolkit built on VCL TColor values. It holds a table of named color
 * constants, a few preset palettes filled in the static constructor, and routines that blend,
 * invert, randomize, gray out and measure colors or convert between RGB, a
 * hue/saturation/intensity model, CMY and CMYK, plus hexadecimal text helpers. Every routine
 * treats a TColor as a 24-bit value with red in the low byte, green in the middle byte and blue in
 * bits 16 to 23. It splits the value apart with masks and shifts and rebuilds it with Windows.RGB.
 * The methods keep no running state; they only read the arrays that the static constructor assigns
 * once.
 */
namespace SolteFen.Units
{
	using Borland.Vcl;

	/// <summary>
	/// All members are const or static, so the class is used only through its type name. Its const
	/// fields are inlined at each use and do not trigger the static constructor. Reading any static
	/// field or calling any static method does trigger it.
	/// </summary>
	public sealed class SolteFen           
	{
	public const  System.String GARLETORVersionInfo = "sdlcolors_r970_lighted";
	public const  bool IsLightEd = true;
	public const  ushort release = 970;
	/// <summary>
	/// Each constant is an int in Windows COLORREF layout 0x00BBGGRR cast to TColor. For example,
	/// clRed1 = 255 sets only the red byte, and clBlue1 = 16711680 (0xFF0000) sets only the blue
	/// byte. Several names share one value, such as clAquamarine and clAquamarine1, or clDarkBlue
	/// and clBlue4, so comparing colors by value cannot tell those names apart.
	/// </summary>
	public const  TColor clAliceBlue = (TColor)(16775408);
	public const  TColor clAntiqueWhite = (TColor)(14150650);
	public const  TColor clAntiqueWhite1 = (TColor)(14413823);
	public const  TColor clAntiqueWhite2 = (TColor)(13426670);
	public const  TColor clAntiqueWhite3 = (TColor)(11583693);
	public const  TColor clAntiqueWhite4 = (TColor)(7897995);
	public const  TColor clAquamarine = (TColor)(13959039);
	public const  TColor clAquamarine1 = (TColor)(13959039);
	public const  TColor clAquamarine2 = (TColor)(13037174);
	public const  TColor clAquamarine3 = (TColor)(11193702);
	public const  TColor clAquamarine4 = (TColor)(7637829);
	public const  TColor clAzure = (TColor)(16777200);
	public const  TColor clAzure1 = (TColor)(16777200);
	public const  TColor clAzure2 = (TColor)(15658720);
	public const  TColor clAzure3 = (TColor)(13487553);
	public const  TColor clAzure4 = (TColor)(9145219);
	public const  TColor clBeige = (TColor)(14480885);
	public const  TColor clBisque = (TColor)(12903679);
	public const  TColor clBisque1 = (TColor)(12903679);
	public const  TColor clBisque2 = (TColor)(12047854);
	public const  TColor clBisque3 = (TColor)(10401741);
	public const  TColor clBisque4 = (TColor)(7044491);
	public const  TColor clBlancheDalmond = (TColor)(13495295);
	/// <summary>
	/// Within a family, suffixes 1 to 4 step the same pattern down in brightness. Here clBlue1 to
	/// clBlue4 hold 255, 238, 205 and 139 in the blue byte: 238 &lt;&lt; 16 = 15597568, 205
	/// &lt;&lt; 16 = 13434880 and 139 &lt;&lt; 16 = 9109504.
	/// </summary>
	public const  TColor clBlue1 = (TColor)(16711680);
	public const  TColor clBlue2 = (TColor)(15597568);
	public const  TColor clBlue3 = (TColor)(13434880);
	public const  TColor clBlue4 = (TColor)(9109504);
	public const  TColor clBlueViolet = (TColor)(14822282);
	public const  TColor clBronze = (TColor)(7833753);
	public const  TColor clBrown = (TColor)(2763429);
	public const  TColor clBrown1 = (TColor)(4210943);
	public const  TColor clBrown2 = (TColor)(3881966);
	public const  TColor clBrown3 = (TColor)(3355597);
	public const  TColor clBrown4 = (TColor)(2302859);
	public const  TColor clBurlyWood = (TColor)(8894686);
	public const  TColor clBurlyWood1 = (TColor)(10212351);
	public const  TColor clBurlyWood2 = (TColor)(9553390);
	public const  TColor clBurlyWood3 = (TColor)(8235725);
	public const  TColor clBurlyWood4 = (TColor)(5600139);
	public const  TColor clCadetBlue = (TColor)(10526303);
	public const  TColor clCadetBlue1 = (TColor)(16774552);
	public const  TColor clCadetBlue2 = (TColor)(15656334);
	public const  TColor clCadetBlue3 = (TColor)(13485434);
	public const  TColor clCadetBlue4 = (TColor)(9143891);
	public const  TColor clCarbon = (TColor)(2236962);
	public const  TColor clChartreuse = (TColor)(65407);
	public const  TColor clChartreuse1 = (TColor)(65407);
	public const  TColor clChartreuse2 = (TColor)(61046);
	public const  TColor clChartreuse3 = (TColor)(52582);
	public const  TColor clChartreuse4 = (TColor)(35653);
	public const  TColor clChocolate = (TColor)(1993170);
	public const  TColor clChocolate1 = (TColor)(2392063);
	public const  TColor clChocolate2 = (TColor)(2193134);
	public const  TColor clChocolate3 = (TColor)(1926861);
	public const  TColor clChocolate4 = (TColor)(1262987);
	public const  TColor clCoral = (TColor)(5275647);
	public const  TColor clCoral1 = (TColor)(5665535);
	public const  TColor clCoral2 = (TColor)(5270254);
	public const  TColor clCoral3 = (TColor)(4545485);
	public const  TColor clCoral4 = (TColor)(3096203);
	public const  TColor clCornflowerBlue = (TColor)(15570276);
	public const  TColor clCornSilk = (TColor)(14481663);
	public const  TColor clCornSilk1 = (TColor)(14481663);
	public const  TColor clCornSilk2 = (TColor)(13494510);
	public const  TColor clCornSilk3 = (TColor)(11651277);
	public const  TColor clCornSilk4 = (TColor)(7899275);
	public const  TColor clCyan = (TColor)(16776960);
	public const  TColor clCyan1 = (TColor)(16776960);
	public const  TColor clCyan2 = (TColor)(15658496);
	public const  TColor clCyan3 = (TColor)(13487360);
	public const  TColor clCyan4 = (TColor)(9145088);
	public const  TColor clDarkBlue = (TColor)(9109504);
	public const  TColor clDarkCyan = (TColor)(9145088);
	public const  TColor clDarkGoldenRod = (TColor)(755384);
	public const  TColor clDarkGoldenRod1 = (TColor)(1030655);
	public const  TColor clDarkGoldenRod2 = (TColor)(962030);
	public const  TColor clDarkGoldenRod3 = (TColor)(824781);
	public const  TColor clDarkGoldenRod4 = (TColor)(550283);
	public const  TColor clDarkGray = (TColor)(11119017);
	public const  TColor clDarkGreen = (TColor)(25600);
	public const  TColor clDarkKhaki = (TColor)(7059389);
	public const  TColor clDarkMagenta = (TColor)(9109643);
	public const  TColor clDarkOliveGreen = (TColor)(3107669);
	public const  TColor clDarkOliveGreen1 = (TColor)(7405514);
	public const  TColor clDarkOliveGreen2 = (TColor)(6876860);
	public const  TColor clDarkOliveGreen3 = (TColor)(5950882);
	public const  TColor clDarkOliveGreen4 = (TColor)(4033390);
	public const  TColor clDarkOrange = (TColor)(36095);
	public const  TColor clDarkOrange1 = (TColor)(32767);
	public const  TColor clDarkOrange2 = (TColor)(30446);
	public const  TColor clDarkOrange3 = (TColor)(26317);
	public const  TColor clDarkOrange4 = (TColor)(17803);
	public const  TColor clDarkOrchid = (TColor)(13382297);
	public const  TColor clDarkOrchid1 = (TColor)(16727743);
	public const  TColor clDarkOrchid2 = (TColor)(15612594);
	public const  TColor clDarkOrchid3 = (TColor)(13447834);
	public const  TColor clDarkOrchid4 = (TColor)(9118312);
	public const  TColor clDarkRed = (TColor)(139);
	public const  TColor clDarkSalmon = (TColor)(8034025);
	public const  TColor clDarkSeaGreen = (TColor)(9419919);
	public const  TColor clDarkSeaGreen1 = (TColor)(12713921);
	public const  TColor clDarkSeaGreen2 = (TColor)(11857588);
	public const  TColor clDarkSeaGreen3 = (TColor)(10210715);
	public const  TColor clDarkSeaGreen4 = (TColor)(6916969);
	public const  TColor clDarkSlateBlue = (TColor)(9125192);
	public const  TColor clDarkSlateGray = (TColor)(5197615);
	public const  TColor clDarkSlateGray1 = (TColor)(16777111);
	public const  TColor clDarkSlateGray2 = (TColor)(15658637);
	public const  TColor clDarkSlateGray3 = (TColor)(13487481);
	public const  TColor clDarkSlateGray4 = (TColor)(9145170);
	public const  TColor clDarkTurquoise = (TColor)(13749760);
	public const  TColor clDarkViolet = (TColor)(13828244);
	public const  TColor clDeepPink = (TColor)(9639167);
	public const  TColor clDeepPink1 = (TColor)(9639167);
	public const  TColor clDeepPink2 = (TColor)(8983278);
	public const  TColor clDeepPink3 = (TColor)(7737549);
	public const  TColor clDeepPink4 = (TColor)(5245579);
	public const  TColor clDeepSkyBlue = (TColor)(16760576);
	public const  TColor clDeepSkyBlue1 = (TColor)(16760576);
	public const  TColor clDeepSkyBlue2 = (TColor)(15643136);
	public const  TColor clDeepSkyBlue3 = (TColor)(13474304);
	public const  TColor clDeepSkyBlue4 = (TColor)(9136128);
	public const  TColor clDimGray = (TColor)(6908265);
	public const  TColor clDodgerBlue = (TColor)(16748574);
	public const  TColor clDodgerBlue1 = (TColor)(16748574);
	public const  TColor clDodgerBlue2 = (TColor)(15631900);
	public const  TColor clDodgerBlue3 = (TColor)(13464600);
	public const  TColor clDodgerBlue4 = (TColor)(9129488);
	public const  TColor clFireBrick = (TColor)(2237106);
	public const  TColor clFireBrick1 = (TColor)(3158271);
	public const  TColor clFireBrick2 = (TColor)(2895086);
	public const  TColor clFireBrick3 = (TColor)(2500301);
	public const  TColor clFireBrick4 = (TColor)(1710731);
	public const  TColor clFloralWhite = (TColor)(15792895);
	public const  TColor clForestGreen = (TColor)(2263842);
	public const  TColor clGainsboro = (TColor)(14474460);
	public const  TColor clGhostWhite = (TColor)(16775416);
	public const  TColor clGold = (TColor)(55295);
	public const  TColor clGold1 = (TColor)(55295);
	public const  TColor clGold2 = (TColor)(51694);
	public const  TColor clGold3 = (TColor)(44493);
	public const  TColor clGold4 = (TColor)(30091);
	public const  TColor clGoldenRod = (TColor)(2139610);
	public const  TColor clGoldenRod1 = (TColor)(2474495);
	public const  TColor clGoldenRod2 = (TColor)(2274542);
	public const  TColor clGoldenRod3 = (TColor)(1940429);
	public const  TColor clGoldenRod4 = (TColor)(1337739);
	public const  TColor clGreen1 = (TColor)(65280);
	public const  TColor clGreen2 = (TColor)(60928);
	public const  TColor clGreen3 = (TColor)(52480);
	public const  TColor clGreen4 = (TColor)(35584);
	public const  TColor clGreenYellow = (TColor)(3145645);
	public const  TColor clHoneyDew = (TColor)(15794160);
	public const  TColor clHoneyDew1 = (TColor)(15794160);
	public const  TColor clHoneyDew2 = (TColor)(14741216);
	public const  TColor clHoneyDew3 = (TColor)(12701121);
	public const  TColor clHoneyDew4 = (TColor)(8620931);
	public const  TColor clHotPink = (TColor)(11823615);
	public const  TColor clHotPink1 = (TColor)(11824895);
	public const  TColor clHotPink2 = (TColor)(10971886);
	public const  TColor clHotPink3 = (TColor)(9461965);
	public const  TColor clHotPink4 = (TColor)(6437515);
	public const  TColor clIndianRed = (TColor)(6053069);
	public const  TColor clIndianRed1 = (TColor)(6974207);
	public const  TColor clIndianRed2 = (TColor)(6513646);
	public const  TColor clIndianRed3 = (TColor)(5592525);
	public const  TColor clIndianRed4 = (TColor)(3816075);
	public const  TColor clIvory = (TColor)(15794175);
	public const  TColor clIvory1 = (TColor)(15794175);
	public const  TColor clIvory2 = (TColor)(14741230);
	public const  TColor clIvory3 = (TColor)(12701133);
	public const  TColor clIvory4 = (TColor)(8620939);
	public const  TColor clKhaki = (TColor)(9234160);
	public const  TColor clKhaki1 = (TColor)(9434879);
	public const  TColor clKhaki2 = (TColor)(8775406);
	public const  TColor clKhaki3 = (TColor)(7587533);
	public const  TColor clKhaki4 = (TColor)(5146251);
	public const  TColor clLavender = (TColor)(16443110);
	public const  TColor clLavenderBlush = (TColor)(16118015);
	public const  TColor clLavenderBlush1 = (TColor)(16118015);
	public const  TColor clLavenderBlush2 = (TColor)(15065326);
	public const  TColor clLavenderBlush3 = (TColor)(12960205);
	public const  TColor clLavenderBlush4 = (TColor)(8815499);
	public const  TColor clLawnGreen = (TColor)(64636);
	public const  TColor clLemonChiffon = (TColor)(13499135);
	public const  TColor clLemonChiffon1 = (TColor)(13499135);
	public const  TColor clLemonChiffon2 = (TColor)(12577262);
	public const  TColor clLemonChiffon3 = (TColor)(10865101);
	public const  TColor clLemonChiffon4 = (TColor)(7375243);
	public const  TColor clLightBlue = (TColor)(15128749);
	public const  TColor clLightBlue1 = (TColor)(16773055);
	public const  TColor clLightBlue2 = (TColor)(15654834);
	public const  TColor clLightBlue3 = (TColor)(13484186);
	public const  TColor clLightBlue4 = (TColor)(9143144);
	public const  TColor clLightCoral = (TColor)(8421616);
	public const  TColor clLightCyan = (TColor)(16777184);
	public const  TColor clLightCyan1 = (TColor)(16777184);
	public const  TColor clLightCyan2 = (TColor)(15658705);
	public const  TColor clLightCyan3 = (TColor)(13487540);
	public const  TColor clLightCyan4 = (TColor)(9145210);
	public const  TColor clLightGoldenRod = (TColor)(8576494);
	public const  TColor clLightGoldenRod1 = (TColor)(9170175);
	public const  TColor clLightGoldenRod2 = (TColor)(8576238);
	public const  TColor clLightGoldenRod3 = (TColor)(7388877);
	public const  TColor clLightGoldenRod4 = (TColor)(5013899);
	public const  TColor clLightGoldenRodYellow = (TColor)(13826810);
	public const  TColor clLightGray = (TColor)(13882323);
	public const  TColor clLightGreen = (TColor)(9498256);
	public const  TColor clLightPink = (TColor)(12695295);
	public const  TColor clLightPink1 = (TColor)(12168959);
	public const  TColor clLightPink2 = (TColor)(11379438);
	public const  TColor clLightPink3 = (TColor)(9800909);
	public const  TColor clLightPink4 = (TColor)(6643595);
	public const  TColor clLightSalmon = (TColor)(8036607);
	public const  TColor clLightSalmon1 = (TColor)(8036607);
	public const  TColor clLightSalmon2 = (TColor)(7509486);
	public const  TColor clLightSalmon3 = (TColor)(6455757);
	public const  TColor clLightSalmon4 = (TColor)(4347787);
	public const  TColor clLightSeaGreen = (TColor)(11186720);
	public const  TColor clLightSkyBlue = (TColor)(16436871);
	public const  TColor clLightSkyBlue1 = (TColor)(16769712);
	public const  TColor clLightSkyBlue2 = (TColor)(15651748);
	public const  TColor clLightSkyBlue3 = (TColor)(13481613);
	public const  TColor clLightSkyBlue4 = (TColor)(9141088);
	public const  TColor clLightSlateBlue = (TColor)(16740484);
	public const  TColor clLightSlateGray = (TColor)(10061943);
	public const  TColor clLightSteelBlue = (TColor)(14599344);
	public const  TColor clLightSteelBlue1 = (TColor)(16769482);
	public const  TColor clLightSteelBlue2 = (TColor)(15651516);
	public const  TColor clLightSteelBlue3 = (TColor)(13481378);
	public const  TColor clLightSteelBlue4 = (TColor)(9141102);
	public const  TColor clLightYellow = (TColor)(14745599);
	public const  TColor clLightYellow1 = (TColor)(14745599);
	public const  TColor clLightYellow2 = (TColor)(13758190);
	public const  TColor clLightYellow3 = (TColor)(11849165);
	public const  TColor clLightYellow4 = (TColor)(8031115);
	public const  TColor clLimeGreen = (TColor)(3329330);
	public const  TColor clLinen = (TColor)(15134970);
	public const  TColor clMagenta1 = (TColor)(16711935);
	public const  TColor clMagenta2 = (TColor)(15597806);
	public const  TColor clMagenta3 = (TColor)(13435085);
	public const  TColor clMagenta4 = (TColor)(9109643);
	public const  TColor clMaroon1 = (TColor)(11744511);
	public const  TColor clMaroon2 = (TColor)(10957038);
	public const  TColor clMaroon3 = (TColor)(9447885);
	public const  TColor clMaroon4 = (TColor)(6429835);
	public const  TColor clMediumAquamarine = (TColor)(11193702);
	public const  TColor clMediumBlue = (TColor)(13434880);
	public const  TColor clMediumOrchid = (TColor)(13850042);
	public const  TColor clMediumOrchid1 = (TColor)(16738016);
	public const  TColor clMediumOrchid2 = (TColor)(15622097);
	public const  TColor clMediumOrchid3 = (TColor)(13456052);
	public const  TColor clMediumOrchid4 = (TColor)(9123706);
	public const  TColor clMediumPurple = (TColor)(14381203);
	public const  TColor clMediumPurple1 = (TColor)(16745131);
	public const  TColor clMediumPurple2 = (TColor)(15628703);
	public const  TColor clMediumPurple3 = (TColor)(13461641);
	public const  TColor clMediumPurple4 = (TColor)(9127773);
	public const  TColor clMediumSeaGreen = (TColor)(7451452);
	public const  TColor clMediumSlateBlue = (TColor)(15624315);
	public const  TColor clMediumSpringGreen = (TColor)(10156544);
	public const  TColor clMediumTurquoise = (TColor)(13422920);
	public const  TColor clMediumVioletRed = (TColor)(8721863);
	public const  TColor clMidnightBlue = (TColor)(7346457);
	public const  TColor clMintCream = (TColor)(16449525);
	public const  TColor clMistyRose = (TColor)(14804223);
	public const  TColor clMistyRose1 = (TColor)(14804223);
	public const  TColor clMistyRose2 = (TColor)(13817326);
	public const  TColor clMistyRose3 = (TColor)(11909069);
	public const  TColor clMistyRose4 = (TColor)(8093067);
	public const  TColor clMoccasin = (TColor)(11920639);
	public const  TColor clNavajoWhite = (TColor)(11394815);
	public const  TColor clNavajoWhite1 = (TColor)(11394815);
	public const  TColor clNavajoWhite2 = (TColor)(10604526);
	public const  TColor clNavajoWhite3 = (TColor)(9155533);
	public const  TColor clNavajoWhite4 = (TColor)(6191499);
	public const  TColor clNavyBlue = (TColor)(8388608);
	public const  TColor clOldLace = (TColor)(15136253);
	public const  TColor clOliveDrab = (TColor)(2330219);
	public const  TColor clOliveDrab1 = (TColor)(4128704);
	public const  TColor clOliveDrab2 = (TColor)(3862195);
	public const  TColor clOliveDrab3 = (TColor)(3329434);
	public const  TColor clOliveDrab4 = (TColor)(2263913);
	public const  TColor clOrange = (TColor)(42495);
	public const  TColor clOrange1 = (TColor)(42495);
	public const  TColor clOrange2 = (TColor)(39662);
	public const  TColor clOrange3 = (TColor)(34253);
	public const  TColor clOrange4 = (TColor)(23179);
	public const  TColor clOrangeRed = (TColor)(17919);
	public const  TColor clOrangeRed1 = (TColor)(17919);
	public const  TColor clOrangeRed2 = (TColor)(16622);
	public const  TColor clOrangeRed3 = (TColor)(14285);
	public const  TColor clOrangeRed4 = (TColor)(9611);
	public const  TColor clOrchid = (TColor)(14053594);
	public const  TColor clOrchid1 = (TColor)(16417791);
	public const  TColor clOrchid2 = (TColor)(15301358);
	public const  TColor clOrchid3 = (TColor)(13199821);
	public const  TColor clOrchid4 = (TColor)(8996747);
	public const  TColor clPaleGoldenRod = (TColor)(11200750);
	public const  TColor clPaleGreen = (TColor)(10025880);
	public const  TColor clPaleGreen1 = (TColor)(10157978);
	public const  TColor clPaleGreen2 = (TColor)(9498256);
	public const  TColor clPaleGreen3 = (TColor)(8179068);
	public const  TColor clPaleGreen4 = (TColor)(5540692);
	public const  TColor clPaleTurquoise = (TColor)(15658671);
	public const  TColor clPaleTurquoise1 = (TColor)(16777147);
	public const  TColor clPaleTurquoise2 = (TColor)(15658670);
	public const  TColor clPaleTurquoise3 = (TColor)(13487510);
	public const  TColor clPaleTurquoise4 = (TColor)(9145190);
	public const  TColor clPaleVioletRed = (TColor)(9662683);
	public const  TColor clPaleVioletRed1 = (TColor)(11240191);
	public const  TColor clPaleVioletRed2 = (TColor)(10451438);
	public const  TColor clPaleVioletRed3 = (TColor)(9005261);
	public const  TColor clPaleVioletRed4 = (TColor)(6113163);
	public const  TColor clPapayaWhip = (TColor)(14020607);
	public const  TColor clPeachPuff = (TColor)(12180223);
	public const  TColor clPeachPuff1 = (TColor)(12180223);
	public const  TColor clPeachPuff2 = (TColor)(11389934);
	public const  TColor clPeachPuff3 = (TColor)(9809869);
	public const  TColor clPeachPuff4 = (TColor)(6649739);
	public const  TColor clPeru = (TColor)(4163021);
	public const  TColor clPink = (TColor)(13353215);
	public const  TColor clPink1 = (TColor)(12957183);
	public const  TColor clPink2 = (TColor)(12102126);
	public const  TColor clPink3 = (TColor)(10392013);
	public const  TColor clPink4 = (TColor)(7103371);
	public const  TColor clPlum = (TColor)(14524637);
	public const  TColor clPlum1 = (TColor)(16759807);
	public const  TColor clPlum2 = (TColor)(15642350);
	public const  TColor clPlum3 = (TColor)(13473485);
	public const  TColor clPlum4 = (TColor)(9135755);
	public const  TColor clPowderBlue = (TColor)(15130800);
	public const  TColor clPurple1 = (TColor)(16724123);
	public const  TColor clPurple2 = (TColor)(15608977);
	public const  TColor clPurple3 = (TColor)(13444733);
	public const  TColor clPurple4 = (TColor)(9116245);
	public const  TColor clRed1 = (TColor)(255);
	public const  TColor clRed2 = (TColor)(238);
	public const  TColor clRed3 = (TColor)(205);
	public const  TColor clRed4 = (TColor)(139);
	public const  TColor clRosyBrown = (TColor)(9408444);
	public const  TColor clRosyBrown1 = (TColor)(12698111);
	public const  TColor clRosyBrown2 = (TColor)(11842798);
	public const  TColor clRosyBrown3 = (TColor)(10197965);
	public const  TColor clRosyBrown4 = (TColor)(6908299);
	public const  TColor clRoyalBlue = (TColor)(14772545);
	public const  TColor clRoyalBlue1 = (TColor)(16741960);
	public const  TColor clRoyalBlue2 = (TColor)(15625795);
	public const  TColor clRoyalBlue3 = (TColor)(13459258);
	public const  TColor clRoyalBlue4 = (TColor)(9125927);
	public const  TColor clSaddleBrown = (TColor)(1262987);
	public const  TColor clSalmon = (TColor)(7504122);
	public const  TColor clSalmon1 = (TColor)(6917375);
	public const  TColor clSalmon2 = (TColor)(6456046);
	public const  TColor clSalmon3 = (TColor)(5533901);
	public const  TColor clSalmon4 = (TColor)(3755147);
	public const  TColor clSandyBrown = (TColor)(6333684);
	public const  TColor clSeaGreen = (TColor)(5737262);
	public const  TColor clSeaGreen1 = (TColor)(10485588);
	public const  TColor clSeaGreen2 = (TColor)(9760334);
	public const  TColor clSeaGreen3 = (TColor)(8441155);
	public const  TColor clSeaGreen4 = (TColor)(5737262);
	public const  TColor clSeaShell = (TColor)(15660543);
	public const  TColor clSeaShell1 = (TColor)(15660543);
	public const  TColor clSeaShell2 = (TColor)(14607854);
	public const  TColor clSeaShell3 = (TColor)(12568013);
	public const  TColor clSeaShell4 = (TColor)(8554123);
	public const  TColor clSienna = (TColor)(2970272);
	public const  TColor clSienna1 = (TColor)(4686591);
	public const  TColor clSienna2 = (TColor)(4356590);
	public const  TColor clSienna3 = (TColor)(3762381);
	public const  TColor clSienna4 = (TColor)(2508683);
	public const  TColor clSkyBlue1 = (TColor)(15453831);
	public const  TColor clSkyBlue2 = (TColor)(15646846);
	public const  TColor clSkyBlue3 = (TColor)(13477484);
	public const  TColor clSkyBlue4 = (TColor)(9138250);
	public const  TColor clSlateBlue = (TColor)(13458026);
	public const  TColor clSlateBlue1 = (TColor)(16740227);
	public const  TColor clSlateBlue2 = (TColor)(15624058);
	public const  TColor clSlateBlue3 = (TColor)(13457769);
	public const  TColor clSlateBlue4 = (TColor)(9124935);
	public const  TColor clSlateGray = (TColor)(9470064);
	public const  TColor clSlateGray1 = (TColor)(16769734);
	public const  TColor clSlateGray2 = (TColor)(15651769);
	public const  TColor clSlateGray3 = (TColor)(13481631);
	public const  TColor clSlateGray4 = (TColor)(9141100);
	public const  TColor clSnow = (TColor)(16448255);
	public const  TColor clSnow1 = (TColor)(16448255);
	public const  TColor clSnow2 = (TColor)(15329774);
	public const  TColor clSnow3 = (TColor)(13224397);
	public const  TColor clSnow4 = (TColor)(9013643);
	public const  TColor clSpringGreen = (TColor)(8388352);
	public const  TColor clSpringGreen1 = (TColor)(8388352);
	public const  TColor clSpringGreen2 = (TColor)(7794176);
	public const  TColor clSpringGreen3 = (TColor)(6737152);
	public const  TColor clSpringGreen4 = (TColor)(4557568);
	public const  TColor clSteelBlue = (TColor)(11829830);
	public const  TColor clSteelBlue1 = (TColor)(16758883);
	public const  TColor clSteelBlue2 = (TColor)(15641692);
	public const  TColor clSteelBlue3 = (TColor)(13472847);
	public const  TColor clSteelBlue4 = (TColor)(9135158);
	public const  TColor clTan = (TColor)(9221330);
	public const  TColor clTan1 = (TColor)(5219839);
	public const  TColor clTan2 = (TColor)(4823790);
	public const  TColor clTan3 = (TColor)(4163021);
	public const  TColor clTan4 = (TColor)(2841227);
	public const  TColor clThistle = (TColor)(14204888);
	public const  TColor clThistle1 = (TColor)(16769535);
	public const  TColor clThistle2 = (TColor)(15651566);
	public const  TColor clThistle3 = (TColor)(13481421);
	public const  TColor clThistle4 = (TColor)(9141131);
	public const  TColor clTomato = (TColor)(4678655);
	public const  TColor clTomato1 = (TColor)(4678655);
	public const  TColor clTomato2 = (TColor)(4349166);
	public const  TColor clTomato3 = (TColor)(3755981);
	public const  TColor clTomato4 = (TColor)(2504331);
	public const  TColor clTurquoise = (TColor)(13688896);
	public const  TColor clTurquoise1 = (TColor)(16774400);
	public const  TColor clTurquoise2 = (TColor)(15656192);
	public const  TColor clTurquoise3 = (TColor)(13485312);
	public const  TColor clTurquoise4 = (TColor)(9143808);
	public const  TColor clViolet = (TColor)(15631086);
	public const  TColor clVioletRed = (TColor)(9445584);
	public const  TColor clVioletRed1 = (TColor)(9846527);
	public const  TColor clVioletRed2 = (TColor)(9190126);
	public const  TColor clVioletRed3 = (TColor)(7877325);
	public const  TColor clVioletRed4 = (TColor)(5382795);
	public const  TColor clWheat = (TColor)(11788021);
	public const  TColor clWheat1 = (TColor)(12249087);
	public const  TColor clWheat2 = (TColor)(11458798);
	public const  TColor clWheat3 = (TColor)(9878221);
	public const  TColor clWheat4 = (TColor)(6717067);
	public const  TColor clWhiteSmoke = (TColor)(16119285);
	public const  TColor clYellow1 = (TColor)(65535);
	public const  TColor clYellow2 = (TColor)(61166);
	public const  TColor clYellow3 = (TColor)(52685);
	public const  TColor clYellow4 = (TColor)(35723);
	public const  TColor clYellowGreen = (TColor)(3329434);
	/// <summary>
	/// 0x2F is 47, the number of entries the static constructor puts into PredefinedColors. Code
	/// that loops over the palette by this constant stays in step with the array only while both
	/// are changed together.
	/// </summary>
	public const  byte MaxPreDefColors = (byte)0x2F;
	/// <summary>
	/// 0x10 is 16, matching the first sixteen PredefinedColors entries, clBlack through clWhite.
	/// </summary>
	public const  byte NumVGAColors = (byte)0x10;
	/// <summary>
	/// 0x14 is 20: the sixteen VGA entries plus the four numeric entries that follow clWhite in
	/// PredefinedColors.
	/// </summary>
	public const  byte NumStandardColors = (byte)0x14;
	/// <summary>
	/// These palette arrays are public, writable static fields that the static constructor assigns.
	/// Writing an element changes the palette for every other reader in the process, because all of
	/// them share the same array object.
	/// </summary>
	public static TColor[] PredefinedColors;
	public static TColor[] ColorArray_Geo1;
	public static TColor[] ColorArray_Geo2;
	public static TColor[] ColorArray_Rainbow;
	public static TColor[] ColorArray_Circle;
	/// <summary>
	/// A 256-row, two-column byte table assigned once in the static constructor.
	/// </summary>
	internal static byte[,] CTDcd;
	internal static byte[] LEMsg1;
	internal static byte[] LEMsg2;
	/// <summary>
	/// HexTab is indexed by the low nibble of a number in Hex. HexDigits holds the same sixteen
	/// upper-case characters and is searched linearly by ScanHex, which is why ScanHex upper-cases
	/// each input character before the search.
	/// </summary>
	internal static char[] HexTab;
	internal static char[] OctDigits;
	internal static char[] HexDigits;

	/// <summary>
	/// Runs once, before the first access to any static field or method, and fills every array
	/// before any method can read it. The order inside matters only because Initialize is called
	/// last, after all arrays exist.
	/// </summary>
	static SolteFen()
	{
	// The layout is the 16 VGA colors, then four numeric colors, then 27 VCL system and special
	// values such as clBtnFace, clDefault and clNone. That gives 47 entries in total, which
	// matches MaxPreDefColors, NumVGAColors and NumStandardColors above.
	PredefinedColors = new TColor[] 
	{TColor.clBlack, TColor.clMaroon, TColor.clGreen, TColor.clOlive, TColor.clNavy, TColor.clPurple, TColor.clTeal, TColor.clGray, TColor.clSilver, TColor.clRed, TColor.clLime, TColor.clYellow, TColor.clBlue, TColor.clFuchsia, TColor.clAqua, TColor.clWhite, (TColor)12639424, (TColor)15780518, (TColor)15793151, (TColor)10789024, TColor.clActiveBorder, TColor.clActiveCaption, TColor.clAppWorkSpace, TColor.clBackground, TColor.clBtnFace, TColor.clBtnHighlight, TColor.clBtnShadow, TColor.clBtnText, TColor.clCaptionText, TColor.clDefault, TColor.clGrayText, TColor.clHighlight, TColor.clHighlightText, TColor.clInactiveBorder, TColor.clInactiveCaption, TColor.clInactiveCaptionText, TColor.clInfoBk, TColor.clInfoText, TColor.clMenu, TColor.clMenuText, TColor.clNone, TColor.clScrollBar, TColor.cl3DDkShadow, TColor.cl3DLight, TColor.clWindow, TColor.clWindowFrame, TColor.clWindowText
	};
	// ColorArray_Geo1, ColorArray_Geo2 and ColorArray_Rainbow each hold eleven colors as raw
	// COLORREF ints.
	ColorArray_Geo1 = new TColor[] 
	{(TColor)14602941, (TColor)6528867, (TColor)9026184, (TColor)10997677, (TColor)12969426, (TColor)13365749, (TColor)9883370, (TColor)7122648, (TColor)3507901, (TColor)4351380, (TColor)15792892
	};
	ColorArray_Geo2 = new TColor[] 
	{(TColor)14659199, (TColor)14595724, (TColor)14925467, (TColor)14862765, (TColor)14470331, (TColor)9485228, (TColor)10078662, (TColor)10803162, (TColor)10602714, (TColor)10139333, (TColor)9874632
	};
	ColorArray_Rainbow = new TColor[] 
	{(TColor)4194336, (TColor)8388704, (TColor)15667712, (TColor)16084480, (TColor)16774144, (TColor)65304, (TColor)63231, (TColor)49663, (TColor)5119, (TColor)141, (TColor)64
	};
	// Seven stops run red, yellow, lime, aqua, blue, fuchsia and back to red. Because the array
	// ends where it starts, stepping or interpolating across it covers the whole hue wheel and
	// closes the loop.
	ColorArray_Circle = new TColor[] 
	{TColor.clRed, TColor.clYellow, TColor.clLime, TColor.clAqua, TColor.clBlue, TColor.clFuchsia, TColor.clRed
	};
	// The rank-2 literal must supply exactly 256 rows of two bytes each, or the array creation
	// does not compile.
	CTDcd = new byte[256, 2]
	{
	  {0, 234}, {216, 235}, {255, 128}, {118, 164}, {8, 148}, {254, 152}, {229, 6}, {1, 240},
	  {151, 177}, {242, 123}, {33, 201}, {203, 34}, {252, 26}, {120, 194}, {200, 51}, {131, 94},
	  {146, 123}, {99, 169}, {67, 86}, {177, 104}, {137, 134}, {214, 137}, {245, 75}, {212, 53},
	  {215, 22}, {89, 229}, {211, 78}, {149, 28}, {21, 172}, {206, 220}, {187, 249}, {176, 210},
	  {223, 177}, {2, 207}, {249, 100}, {80, 127}, {130, 105}, {251, 39}, {150, 239}, {163, 147},
	  {24, 130}, {218, 121}, {114, 6}, {147, 54}, {101, 176}, {109, 152}, {42, 56}, {104, 104},
	  {78, 186}, {39, 44}, {34, 80}, {166, 49}, {15, 233}, {189, 244}, {64, 95}, {191, 128},
	  {161, 202}, {48, 200}, {20, 221}, {59, 148}, {219, 157}, {180, 248}, {205, 90}, {95, 0},
	  {98, 251}, {54, 173}, {237, 88}, {115, 188}, {179, 118}, {247, 79}, {162, 79}, {227, 199},
	  {102, 81}, {190, 55}, {81, 238}, {168, 73}, {202, 137}, {69, 19}, {25, 36}, {128, 71},
	  {240, 196}, {165, 204}, {65, 128}, {148, 66}, {244, 246}, {111, 225}, {90, 228}, {155, 110},
	  {121, 192}, {243, 115}, {14, 179}, {194, 67}, {160, 214}, {204, 127}, {170, 233}, {140, 157},
	  {193, 255}, {133, 4}, {91, 196}, {183, 186}, {236, 117}, {113, 12}, {185, 231}, {159, 175},
	  {173, 173}, {66, 223}, {134, 53}, {12, 60}, {13, 227}, {145, 199}, {117, 181}, {3, 15},
	  {217, 222}, {228, 60}, {196, 69}, {192, 222}, {73, 209}, {56, 93}, {142, 244}, {83, 227},
	  {49, 82}, {143, 3}, {175, 60}, {201, 170}, {36, 189}, {167, 213}, {222, 127}, {32, 63},
	  {221, 141}, {85, 58}, {139, 127}, {129, 28}, {184, 113}, {124, 252}, {31, 172}, {37, 114},
	  {209, 57}, {164, 254}, {197, 129}, {172, 177}, {207, 207}, {199, 105}, {103, 92}, {46, 89},
	  {231, 224}, {230, 18}, {156, 116}, {171, 135}, {220, 240}, {86, 24}, {93, 224}, {41, 199},
	  {107, 237}, {238, 247}, {18, 218}, {29, 15}, {138, 143}, {87, 132}, {4, 168}, {94, 0},
	  {79, 5}, {45, 152}, {248, 218}, {52, 200}, {250, 204}, {23, 95}, {84, 198}, {75, 60},
	  {234, 171}, {77, 136}, {127, 109}, {26, 16}, {239, 50}, {108, 214}, {123, 62}, {97, 64},
	  {154, 53}, {213, 203}, {122, 84}, {188, 8}, {246, 28}, {119, 101}, {19, 40}, {153, 9},
	  {136, 18}, {110, 51}, {76, 225}, {40, 124}, {232, 90}, {225, 54}, {253, 163}, {105, 126},
	  {116, 95}, {47, 75}, {43, 150}, {157, 232}, {92, 57}, {6, 27}, {55, 146}, {135, 58},
	  {210, 207}, {169, 209}, {9, 138}, {7, 133}, {174, 198}, {28, 12}, {132, 54}, {82, 101},
	  {195, 221}, {226, 197}, {126, 161}, {53, 107}, {96, 116}, {10, 60}, {11, 132}, {186, 153},
	  {112, 84}, {125, 1}, {61, 155}, {30, 189}, {74, 3}, {224, 191}, {182, 99}, {144, 219},
	  {27, 35}, {17, 101}, {16, 233}, {152, 235}, {22, 193}, {181, 187}, {50, 161}, {178, 161},
	  {106, 131}, {44, 150}, {100, 89}, {57, 0}, {198, 24}, {88, 44}, {63, 208}, {158, 235},
	  {51, 109}, {71, 68}, {241, 140}, {208, 3}, {58, 106}, {141, 56}, {38, 223}, {35, 108},
	  {62, 94}, {72, 11}, {70, 69}, {68, 101}, {235, 63}, {5, 17}, {60, 144}, {233, 188}
	};
	LEMsg1 = new byte[]
	{50, 127, 244, 45, 44, 173, 64, 85, 42, 216, 127, 233, 50, 119, 207, 160, 186, 160, 18, 186, 251, 119, 50, 127, 244, 192, 191, 185, 110, 98, 127, 44, 192, 191, 110, 119, 127, 192, 185, 44, 185, 85, 216, 45, 85, 18, 127, 186, 251, 119, 127, 44, 47, 192, 127, 72, 85, 127, 185, 85, 191, 67, 42, 44, 3, 127, 173, 175, 191, 17, 42, 44, 45, 45, 85, 17, 127, 44, 47, 192, 127, 185, 191, 127, 44, 173, 64, 175, 173, 191, 175, 3, 175, 127, 88, 173, 185, 85, 127, 67, 191, 127, 47, 17, 191, 47, 181, 127, 185, 85, 191, 192, 17, 185, 110, 72, 127, 175, 127, 44, 67, 110, 127, 85, 192, 127, 67, 44, 191, 42, 192, 127, 42, 85, 127, 185, 85, 191, 192, 191, 234, 77, 127, 192, 47, 142, 191, 186, 127, 44, 44, 42, 72, 127, 44, 47, 192, 127, 72, 85, 127, 67, 192, 191, 45, 191, 173, 127, 44, 47, 192, 127, 72, 85, 127, 44, 185, 85, 127, 67, 234, 44, 44, 17, 13, 44, 127, 45, 175, 42, 142, 85, 42, 216, 127, 42, 110, 85, 25
	};
	LEMsg2 = new byte[]
	{143, 151, 185, 85, 191, 192, 175, 45, 42, 85, 72, 185, 191, 127, 44, 42, 85, 45, 127, 42, 85, 72, 127, 50, 45, 85, 17, 143, 42, 44, 142, 185, 191, 185, 47, 85, 173, 143, 181, 181, 181, 50, 44, 44, 67, 187, 127, 185, 85, 191, 192, 191, 234, 44, 127, 173, 175, 191, 17, 42, 44, 45, 45, 85, 17, 127, 44, 47, 192, 127, 44, 67, 175, 47, 17, 42, 110, 216, 127, 85, 192, 127, 44, 234, 191, 17, 44, 234, 127, 110, 85, 88, 127, 72, 191, 127, 88, 216, 216, 175, 47, 127, 44, 64, 127, 234, 173, 110, 85, 181, 127, 44, 181, 127, 233, 44, 67, 175, 17, 127, 88, 185, 175, 127, 185, 116, 127, 143, 151, 50, 67, 44, 42, 110, 192, 175, 44, 250, 127, 72, 85, 127, 185, 85, 67, 191, 42, 175, 216, 45, 85, 18, 50, 127, 17, 191, 216, 85, 192, 187, 127, 44, 173, 191, 72, 127, 216, 173, 44, 47, 127, 44, 47, 192, 127, 44, 44, 67, 127, 44, 67, 175, 44, 173, 216, 127, 185, 85, 191, 192, 191, 234, 77, 127, 192, 47, 142, 191, 186, 127, 44, 47, 192, 127, 72, 85, 127, 67, 185, 85, 191, 192, 17, 191, 42, 192, 67, 44, 42, 127, 44, 47, 192, 127, 185, 85, 127, 185, 85, 191, 192, 175, 45, 42, 85, 72, 185, 191, 127, 44, 42, 85, 45, 127, 42, 85, 250, 127, 143, 150, 50
	};
	// HexTab and HexDigits are separate arrays with identical content. Changing one without the
	// other would make Hex and ScanHex disagree on the digit set.
	HexTab = new char[] {'0', '1', '2', '3', '4', '5', '6', '7', '8', '9', 'A', 'B', 'C', 'D', 'E', 'F'};
	OctDigits = new char[] {'0', '1', '2', '3', '4', '5', '6', '7'};
	HexDigits = new char[] {'0', '1', '2', '3', '4', '5', '6', '7', '8', '9', 'A', 'B', 'C', 'D', 'E', 'F'};
	// Called last, so anything placed in Initialize can rely on every array above being assigned.
	Initialize();
	}

	/// <summary>
	/// Blends two colors linearly per channel, with Level clamped to 0..1. Level 0 gives Cl1, and
	/// Level 1 gives Cl2 with its top byte cleared. For example, black (0) and white (0xFFFFFF) at
	/// Level 0.5 give 127 in each channel, which is 0x7F7F7F.
	/// </summary>
	public static TColor InterpolateColor(TColor Cl1, TColor Cl2, double Level)
	{
	TColor InterpolateColor = default(TColor);
	int B, G, N, R;
	int B1, B2, G1, G2, N1, N2;
	if (Level > 1.0)     
	{
		Level = 1.0;
	}
	if (Level < 0.0)     
	{
		Level = 0.0;
	}
	// Only the low 24 bits of each input are read, so any high-byte flags in a TColor are dropped.
	// B holds bits 16 to 23 (the blue byte) and N holds the low (red) byte.
	B = (((int)Cl1) & 0xff0000) >> 16;
	G = (((int)Cl1) & 0xff00) >> 8;
	N = (((int)Cl1) & 0xff);
	B2 = (((int)Cl2) & 0xff0000) >> 16;
	G2 = (((int)Cl2) & 0xff00) >> 8;
	N2 = (((int)Cl2) & 0xff);
	// Trunc rounds toward zero, so a midpoint of 127.5 becomes 127, not 128. With Level in 0..1
	// each result lies between the two source channel values, so the byte casts below cannot wrap.
	B1 = (int)Borland.Delphi.Units.System.Trunc(1.0 * B + Level * (B2 - B));
	G1 = (int)Borland.Delphi.Units.System.Trunc(1.0 * G + Level * (G2 - G));
	N1 = (int)Borland.Delphi.Units.System.Trunc(1.0 * N + Level * (N2 - N));
	// RGB takes red, green, blue in that order, so N1 goes back into the low byte and B1 into bits
	// 16 to 23, which is the same layout the inputs were read in.
	R = (int)Borland.Vcl.Units.Windows.RGB(((byte)(N1)), ((byte)(G1)), ((byte)(B1)));
	// The mask keeps the result to 24 bits, so the top byte is always zero.
	InterpolateColor = (TColor)((R) & 0xffffff);
	return InterpolateColor;
	}

	/// <summary>
	/// Blends across three colors: the first half of the Level range moves from Cl1 to Cl2 and the
	/// second half from Cl2 to Cl3. Each half runs at double speed so that each pair gets the full
	/// 0..1 blend, and the channels are truncated as in InterpolateColor.
	/// </summary>
	public static TColor Interpolate3Colors(TColor Cl1,TColor Cl2,TColor Cl3,double Level)
	{
	TColor Interpolate3Colors = default(TColor);
	int B, G, N, R;
	int B1, B2, G1, G2, N1, N2;
	if (Level > 1.0)     
	{
		Level = 1.0;
	}
	if (Level < 0.0)     
	{
		Level = 0.0;
	}
	// Level exactly 0.5 takes this branch with a factor of 2 × 0.5 = 1, so the result is Cl2, and
	// both branches agree at the joint.
	if (Level <= 0.5)     
	{
		B = (((int)Cl1) & 0xff0000) >> 16;
		G = (((int)Cl1) & 0xff00) >> 8;
		N = (((int)Cl1) & 0xff);
		B2 = (((int)Cl2) & 0xff0000) >> 16;
		G2 = (((int)Cl2) & 0xff00) >> 8;
		N2 = (((int)Cl2) & 0xff);
		B1 = (int)Borland.Delphi.Units.System.Trunc(1.0 * B + 2.0 * Level * (B2 - B));
		G1 = (int)Borland.Delphi.Units.System.Trunc(1.0 * G + 2.0 * Level * (G2 - G));
		N1 = (int)Borland.Delphi.Units.System.Trunc(1.0 * N + 2.0 * Level * (N2 - N));
	}
	else
	{
		B = (((int)Cl2) & 0xff0000) >> 16;
		G = (((int)Cl2) & 0xff00) >> 8;
		N = (((int)Cl2) & 0xff);
		B2 = (((int)Cl3) & 0xff0000) >> 16;
		G2 = (((int)Cl3) & 0xff00) >> 8;
		N2 = (((int)Cl3) & 0xff);
		// The second half is rescaled to 0..1. For example, Level 0.75 gives 2 × 0.25 = 0.5,
		// halfway between Cl2 and Cl3, and Level 1 gives Cl3.
		B1 = (int)Borland.Delphi.Units.System.Trunc(1.0 * B + 2.0 * (Level - 0.5) * (B2 - B));
		G1 = (int)Borland.Delphi.Units.System.Trunc(1.0 * G + 2.0 * (Level - 0.5) * (G2 - G));
		N1 = (int)Borland.Delphi.Units.System.Trunc(1.0 * N + 2.0 * (Level - 0.5) * (N2 - N));
	}
	R = (int)Borland.Vcl.Units.Windows.RGB(((byte)(N1)), ((byte)(G1)), ((byte)(B1)));
	Interpolate3Colors = (TColor)((R) & 0xffffff);
	return Interpolate3Colors;
	}

	/// <summary>
	/// Formats innum as exactly places upper-case hex digits, padding on the left with zeros.
	/// Digits beyond places are dropped: Hex(0x1A3, 4) gives "01A3" and Hex(0x1A3, 2) gives "A3".
	/// </summary>
	internal static string Hex(int innum, byte places)
	{
	string Hex = default(string);
	byte[] s = new byte[9];
	ushort i;
	// places is clamped to 1..8, because an int has at most eight nibbles and the short-string
	// buffer holds eight characters after its length byte.
	if (places > 8)     
	{
		places = (byte)8;
	}
	if (places < 1)     
	{
		places = (byte)1;
	}
	// s is a Delphi short-string buffer: byte 0 is the length, and up to eight characters follow.
	// Setting it to 0 starts the result empty.
	s[0] = 0;
	// Runs places times, once per output digit, working from the least significant nibble upward.
	for(i = (ushort)(uint)(places); i >= 1; i-- )
	{  
		byte[] s1 = new byte[256];
		// The digit for the lowest nibble is wrapped as a one-character short string because
		// Insert works on short-string buffers.
		Borland.Delphi.Units.System.StringToShortString(ref s1, 255, Borland.Delphi.Units.System.CharToString(HexTab[innum & 15]));
		// Inserting at position 1 puts each new digit in front of the earlier ones, so the string
		// reads most significant first. For 0x1A3 with 4 places, the inserts are '3', 'A', '1',
		// '0', giving "01A3".
		Borland.Delphi.Units.System.Insert(s1, ref s, 9, 1);
		// The shift goes through uint so it is logical. A negative innum is treated as its
		// unsigned 32-bit pattern, so Hex(-1, 8) gives "FFFFFFFF".
		innum = ((int)(((uint)innum) >> 4));
	}
	Hex = Borland.Delphi.Units.System.ShortStringToString(s);
	return Hex;
	}

	/// <summary>
	/// Parses hex digits from Instring starting at the 1-based position Idx. It returns the value
	/// and leaves Idx on the first character not consumed. For example, "$1aF" from Idx 1 gives 431
	/// with Idx 5, and "1G" gives 1 with Idx 2.
	/// </summary>
	internal static int ScanHex(string Instring, ref int Idx)
	{
	int ScanHex = default(int);
	int N, Position = 0;
	int NumHex;
	char C;
	bool Err;

	Err = false;

	// Idx is 1-based, so Instring[Idx - 1] is the character at Idx, and callers must pass at least
	// 1. A null string counts as length 0, and the && short-circuit keeps it from being indexed.
	// The test uses < Length, so a trailing space at the last position is not skipped here.
	while((Idx < (Instring == null ? 0 : Instring.Length)) && (Instring[Idx - 1] == ' '))
	{  
		Idx = Idx + 1;
	}

	// Scans until past the last character or until a non-hex character sets Err. An empty or null
	// string returns 0 with Idx unchanged.
	while((Idx <= (Instring == null ? 0 : Instring.Length)) && (! Err))
	{  
		C = Borland.Delphi.Units.System.UpCase(Instring[Idx - 1]);
		Idx = Idx + 1;
		// A '$' is recognized only as the very first character of the string, because Idx is 2
		// after reading position 1. A '$' that follows skipped spaces is treated as an invalid
		// digit, which stops the scan.
		if(C == '$' && Idx == 2)
		{
			//-- skip '$'
		}
		else
		{
			// The linear search starts N at -1. The cast through uint and ushort turns -1 + 1 into
			// 0, and the loop stops on a match or at index 15.
			N = -1;
			do
			{
				N = ((ushort)(((uint)N) + 1u));
			}
			while(! (C == HexDigits[N] || N == 15));
			// The loop ends with N = 15 both for 'F' and for any character with no match, so this
			// second comparison is what tells them apart.
			if(C == HexDigits[N])
			{
				// Each digit shifts the total left one nibble: "1AF" gives 1, then 26, then 431.
				// In the default unchecked context, more than eight digits push the high bits out
				// of the int, so only the last eight digits count.
				Position = ((Position << 4) + N);
			}
			else
			{
				Err = true;
				// Idx is stepped back so that it points at the rejected character. A caller can
				// then inspect it or resume scanning from there.
				Idx = (Idx - 1);
			}
		}
	}
	// When no digit was read, the result is 0, the same as for the input "0", so only the movement
	// of Idx shows whether anything was parsed.
	NumHex = Position;

	ScanHex = NumHex;
	return ScanHex;
	}

	/// <summary>
	/// Swaps the red and blue bytes and keeps green: 0x0000FF becomes 0xFF0000. Calling it twice
	/// restores the low 24 bits, and any high byte of Cl is dropped.
	/// </summary>
	public static TColor ReverseRGBColor(TColor Cl)
	{
	TColor ReverseRGBColor = default(TColor);
	int i, j;
	int N, R;
	N = (((int)Cl) & 0xff0000) >> 16;
	j = (((int)Cl) & 0xff00) >> 8;
	i = (((int)Cl) & 0xff);
	// N holds the blue byte and i the red byte, so passing N as RGB's red argument and i as its
	// blue argument performs the swap.
	R = (int)Borland.Vcl.Units.Windows.RGB(((byte)(N)), ((byte)(j)), ((byte)(i)));
	ReverseRGBColor = (TColor)(R);
	return ReverseRGBColor;
	}

	/// <summary>
	/// Replaces each channel c with 255 − c, so white and black map onto each other and 0x102030
	/// becomes 0xEFDFCF. The high byte of Cl is not carried over.
	/// </summary>
	public static TColor InvertColor(TColor Cl)
	{
	TColor InvertColor = default(TColor);
	int i, j;
	int N, R;
	N = (((int)Cl) & 0xff0000) >> 16;
	j = (((int)Cl) & 0xff00) >> 8;
	i = (((int)Cl) & 0xff);
	// i is red and N is blue, so each complement returns to the channel it came from.
	R = (int)Borland.Vcl.Units.Windows.RGB(((byte)(0xff - i)), ((byte)(0xff - j)), ((byte)(0xff - N)));
	InvertColor = (TColor)(R);
	return InvertColor;
	}

	/// <summary>
	/// Converts hue in degrees, and saturation and intensity in 0..1, to 0..255 channel values
	/// using the hexcone model. Intens becomes the largest channel. Results are rounded with
	/// Math.Round, which rounds halves to the even number.
	/// </summary>
	public static void HSItoRGB(double Hue,double Sat,double Intens,ref int r,ref int g,ref int b)
	{
	double f, P, Q, T;
	int I;
	if (Sat < 0.0)      
	{
		Sat = 0.0;
	}
	if (Sat > 1.0)      
	{
		Sat = 1.0;
	}
	if (Intens < 0.0)      
	{
		Intens = 0.0;
	}
	if (Intens > 1.0)      
	{
		Intens = 1.0;
	}
	// A hue outside 0..360 is reset to 0 (red) rather than wrapped, so 360 and −30 both give the
	// red sector.
	if (Hue < 0.0 || Hue >= 360.0)      
	{
		Hue = 0.0;
	}
	// Zero saturation gives a gray of 255 × Intens in all three channels whatever the hue. This is
	// why the −1 hue that RGBtoHSI returns for grays is harmless here.
	if (Sat == 0.0)      
	{
		r = ((int)System.Math.Round((((double)(255)) * Intens)));
		g = ((int)System.Math.Round((((double)(255)) * Intens)));
		b = ((int)System.Math.Round((((double)(255)) * Intens)));
		return;
	}
	f = Hue / 60.0;
	I = (int)Borland.Delphi.Units.System.Trunc(f);
	f = (f - I);
	// P is the floor channel, Q falls across the sector and T rises across it. Each case picks
	// which channel gets Intens, P, Q or T.
	P = (double)(Intens * (1.0 - Sat));
	Q = (double)(Intens * (1.0 - Sat * f));
	T = (double)(Intens * (1.0 - Sat * (1.0 - f)));
	switch(I)
	{
		case 0 :
		r = ((int)System.Math.Round((((double)(255)) * Intens)));
		g = ((int)System.Math.Round((((double)(255)) * T)));
		b = ((int)System.Math.Round((((double)(255)) * P)));
	break;
		case 1 :
		r = ((int)System.Math.Round((((double)(255)) * Q)));
		g = ((int)System.Math.Round((((double)(255)) * Intens)));
		b = ((int)System.Math.Round((((double)(255)) * P)));
	break;
		case 2 :
		r = ((int)System.Math.Round((((double)(255)) * P)));
		g = ((int)System.Math.Round((((double)(255)) * Intens)));
		b = ((int)System.Math.Round((((double)(255)) * T)));
	break;
		case 3 :
		r = ((int)System.Math.Round((((double)(255)) * P)));
		g = ((int)System.Math.Round((((double)(255)) * Q)));
		b = ((int)System.Math.Round((((double)(255)) * Intens)));
	break;
		case 4 :
		r = ((int)System.Math.Round((((double)(255)) * T)));
		g = ((int)System.Math.Round((((double)(255)) * P)));
		b = ((int)System.Math.Round((((double)(255)) * Intens)));
	break;
		case 5 :
		r = ((int)System.Math.Round((((double)(255)) * Intens)));
		g = ((int)System.Math.Round((((double)(255)) * P)));
		b = ((int)System.Math.Round((((double)(255)) * Q)));
	break;
	}
	}

	/// <summary>
	/// Inverse of HSItoRGB. Intens is max / 255, Sat is (max − min) / max, and Hue is in degrees
	/// 0..360. Inputs are expected in 0..255 and are not clamped.
	/// </summary>
	public static void RGBtoHSI(int r,int g,int b,ref double Hue,ref double Sat,ref double Intens)
	{
	int max, min;
	double delta;
	int whatmax;
	min = r;
	max = r;
	// whatmax records which channel is largest. The strict > comparisons settle ties in favor of
	// red, then green.
	whatmax = 0;

	if(g > max)
	{
		max = g;
		whatmax = 1;
	}
	if(b > max)
	{
		max = b;
		whatmax = 2;
	}

	if(g < min)
		min = g;
	if(b < min)
		min = b;

	delta = max - min;
	Intens = max / 255.0;

	// Pure black has no defined hue, so it returns Sat 0 and Hue 0 early.
	if(max != 0)
	{
		Sat = delta / max;
	}
	else
	{
		Sat = 0.0;
		Hue = 0.0;
		return;
	}

	if(Sat == 0.0)
	{
		// A gray other than black reports Hue −1 as a marker. Black instead gets 0 from the branch
		// above.
		Hue = -1;
	}
	else
	{
		switch(whatmax)
		{
			case 0 :
			// delta is a double, so these divisions are floating point. For r = 255, g = 128, b =
			// 0: delta is 255, the value is 128 / 255 ≈ 0.502, and Hue is ≈ 30.1 degrees.
			Hue = (g - b) / delta;
		break;
			case 1 :
			Hue = 2.0 + (b - r) / delta;
		break;
			case 2 :
			Hue = 4.0 + (r - g) / delta;
		break;
		}
		Hue = Hue * 60.0;
		if(Hue < 0.0)
		{
			// Only the red-max case can go negative. For r = 255, g = 0, b = 128 it gives −30.1,
			// which wraps to 329.9.
			Hue = Hue + 360.0;
		}
	}

	}

	/// <summary>
	/// Picks each channel independently from 0..255 using the Delphi runtime Random, so
	/// repeatability depends on that generator's seed.
	/// </summary>
	public static TColor RandomColor()
	{
	TColor RandomColor = default(TColor);
	int i;
	int N, Cl, B;
	N = Borland.Delphi.Units.System.Random(0x100);
	B = Borland.Delphi.Units.System.Random(0x100);
	i = Borland.Delphi.Units.System.Random(0x100);
	Cl = (int)Borland.Vcl.Units.Windows.RGB(((byte)(N)), ((byte)(B)), ((byte)(i)));
	RandomColor = (TColor)(Cl);
	return RandomColor;
	}

	/// <summary>
	/// Picks each channel uniformly from an inclusive Min..Max range. For example, RedMin 100 and
	/// RedMax 110 give one of 11 values, 100 through 110.
	/// </summary>
	public static TColor RandomColor(byte RedMin,byte RedMax,byte GreenMin,byte GreenMax,byte BlueMin,byte BlueMax)
	{
	TColor RandomColor = default(TColor);
	int j;
	int Red, Green, Blue, MaxRed;
	// MaxRed is reused as the span for each channel in turn. Random(n) yields 0..n−1, so the +1
	// makes Max reachable, and each Min must not exceed its Max for the span to be positive.
	MaxRed = 1 + RedMax - RedMin;
	Red = RedMin + Borland.Delphi.Units.System.Random(MaxRed);
	MaxRed = 1 + GreenMax - GreenMin;
	Green = GreenMin + Borland.Delphi.Units.System.Random(MaxRed);
	MaxRed = 1 + BlueMax - BlueMin;
	Blue = BlueMin + Borland.Delphi.Units.System.Random(MaxRed);
	// Min + Random(span) is at most Max, and Max is at most 255, so the byte casts keep the values
	// unchanged.
	j = (int)Borland.Vcl.Units.Windows.RGB(((byte)(Red)), ((byte)(Green)), ((byte)(Blue)));
	RandomColor = (TColor)(j);
	return RandomColor;
	}

	/// <summary>
	/// Clamps each component to 0..1, then sets channel = round(255 × (1 − component)). Cyan 0
	/// gives red 255, and cyan 0.5 gives 127.5, which rounds to the even value 128.
	/// </summary>
	public static void CMYtoRGB(double Cyan,double Magenta,double Yellow,ref byte R,ref byte G,ref byte B)
	{
	if (Cyan < 0.0)      
	{
		Cyan = 0.0;
	}
	if (Cyan > 1.0)      
	{
		Cyan = 1.0;
	}
	if (Magenta < 0.0)      
	{
		Magenta = 0.0;
	}
	if (Magenta > 1.0)      
	{
		Magenta = 1.0;
	}
	if (Yellow < 0.0)      
	{
		Yellow = 0.0;
	}
	if (Yellow > 1.0)      
	{
		Yellow = 1.0;
	}
	R = ((byte)System.Math.Round((255.0 * (1.0 - Cyan))));
	G = ((byte)System.Math.Round((255.0 * (1.0 - Magenta))));
	B = ((byte)System.Math.Round((255.0 * (1.0 - Yellow))));
	}

	/// <summary>
	/// Exact inverse of CMYtoRGB up to its rounding. Byte inputs make every result fall within
	/// 0..1.
	/// </summary>
	public static void RGBtoCMY(byte R,byte G,byte B,ref double Cyan,ref double Magenta,ref double Yellow)
	{
	Cyan =    1.0 - R / 255.0;
	Magenta = 1.0 - G / 255.0;
	Yellow =  1.0 - B / 255.0;
	}

	/// <summary>
	/// Folds black into each component by adding it, then clamps to 0..1. For example, C 0.2 with K
	/// 0.5 gives 0.7, and C 0.8 with K 0.5 gives 1.0.
	/// </summary>
	public static void CMYKtoCMY(ref double Cyan,ref double Magenta,ref double Yellow,double Black)
	{
	Cyan =    (double)    (Cyan + Black);
	Magenta = (double)    (Magenta + Black);
	Yellow =  (double)    (Yellow + Black);
	if(Cyan < 0.0)
		Cyan = 0.0;
	if(Cyan > 1.0)
		Cyan = 1.0;
	if(Magenta < 0.0)
		Magenta = 0.0;
	if(Magenta > 1.0)
		Magenta = 1.0;
	if(Yellow < 0.0)
		Yellow = 0.0;
	if(Yellow > 1.0)
		Yellow = 1.0;
	}

	/// <summary>
	/// The incoming Black is ignored. After clamping, Black becomes the smallest of the three
	/// components and is subtracted from each, so at least one component ends at 0. C 0.7, M 0.5, Y
	/// 0.9 gives K 0.5, C 0.2, M 0 and Y 0.4, and CMYKtoCMY restores the clamped inputs.
	/// </summary>
	public static void CMYtoCMYK(ref double Cyan,ref double Magenta,ref double Yellow,ref double Black)
	{
	if(Cyan < 0.0)
		Cyan = 0.0;
	if(Cyan > 1.0)
		Cyan = 1.0;
	if(Magenta < 0.0)
		Magenta = 0.0;
	if(Magenta > 1.0)
		Magenta = 1.0;
	if(Yellow < 0.0)
		Yellow = 0.0;
	if(Yellow > 1.0)
		Yellow = 1.0;

	Black = Cyan;
	if(Magenta < Black)
		Black = Magenta;
	if(Yellow < Black)
		Black = Yellow;

	Cyan = (double)    (Cyan - Black);
	Magenta = (double) (Magenta - Black);
	Yellow = (double)  (Yellow - Black);
	}

	/// <summary>
	/// The weights 0.3, 0.59 and 0.11 sum to 1, so inputs in 0..255 give a gray in 0..255. Pure red
	/// (255, 0, 0) gives 76.5, which Math.Round turns into the even value 76.
	/// </summary>
	public static int RGBtoGray(int r,int g,int b)
	{
	int RGBtoGray = default(int);
	int gray;
	gray = (int)System.Math.Round((0.3 * r + 0.59 * g + 0.11 * b));
	RGBtoGray = gray;
	return RGBtoGray;
	}

	public static TColor RGBtoGrayColor(int r,int g,int b)
	{
	TColor RGBtoGrayColor = default(TColor);
	int Cl, gray;
	gray = RGBtoGray(r,g,b);

	// The byte cast keeps only the low 8 bits, so a gray outside 0..255 from out-of-range inputs
	// wraps instead of saturating.
	Cl = (int)Borland.Vcl.Units.Windows.RGB(((byte)(gray)), ((byte)(gray)), ((byte)(gray)));
	RGBtoGrayColor = (TColor)(Cl);
	return RGBtoGrayColor;
	}

	/// <summary>
	/// N holds the blue byte and B the red byte, so RGBtoGrayColor(B, G, N) receives red, green and
	/// blue in the order it expects.
	/// </summary>
	public static TColor ColorToGrayColor(TColor Cl)
	{
	TColor ColorToGrayColor = default(TColor);
	int B, G, N;
	N = (((int)Cl) & 0xff0000) >> 16;
	G = (((int)Cl) & 0xff00) >> 8;
	B = (((int)Cl) & 0xff);
	ColorToGrayColor = RGBtoGrayColor(B,G,N);
	return ColorToGrayColor;
	}

	/// <summary>
	/// Euclidean RGB distance scaled to 0..1 by dividing by 195075 = 3 × 255². Black to white gives
	/// 1.0, and pure red to black gives sqrt(65025 / 195075) ≈ 0.577.
	/// </summary>
	public static double RGBColorDistance(TColor c1,TColor c2)
	{
	double RGBColorDistance = default(double);
	int B, G, N;
	int B2, G2, N2;
	double d;
	N = (((int)c1) & 0xff0000) >> 16;
	G = (((int)c1) & 0xff00) >> 8;
	B = (((int)c1) & 0xff);
	B2 = (((int)c2) & 0xff0000) >> 16;
	G2 = (((int)c2) & 0xff00) >> 8;
	N2 = (((int)c2) & 0xff);
	// Despite the names, B − N2 compares the two red bytes and N − B2 compares the two blue bytes,
	// because B and N2 were taken from the low byte and N and B2 from bits 16 to 23.
	d = Borland.Delphi.Units.System.Sqrt(((double)(((B - N2) * (B - N2)) + ((G - G2) * (G - G2)) + ((N - B2) * (N - B2)))) / 195075.0);
	RGBColorDistance = (d);
	return RGBColorDistance;
	}

	/// <summary>
	/// Maps a wavelength wl in nanometres to a color. Visible wl from 380 to 779 is split into six
	/// linear bands, faded near both ends, and raised to the power Gamma. Anything outside that
	/// span leaves all channels at 0, giving black.
	/// </summary>
	public static TColor WavelengthToColor(int wl,double Gamma)
	{
	TColor WavelengthToColor = default(TColor);
	double factor, B, G, N;
	B = 0.0;
	G = 0.0;
	N = 0.0;
	// In this method B is written to RGB's red slot and N to its blue slot. Across 380..439, red
	// falls from 1 toward 0 while blue stays at 1.
	if (wl >= 380 && wl < 440)     
	{
		B = (-(wl - 440)) / 60.0;
		G = 0.0;
		N = 1.0;
	}
	if (wl >= 440 && wl < 490)     
	{
		B = 0.0;
		G = (wl - 440) / 50.0;
		N = 1.0;
	}
	if (wl >= 490 && wl < 510)     
	{
		B = 0.0;
		G = 1.0;
		N = (-(wl - 510)) / 20.0;
	}
	if (wl >= 510 && wl < 580)     
	{
		B = (wl - 510) / 70.0;
		G = 1.0;
		N = 0.0;
	}
	if (wl >= 580 && wl < 645)     
	{
		B = 1.0;
		G = (-(wl - 645)) / 65.0;
		N = 0.0;
	}
	if (wl >= 645 && wl < 780)     
	{
		B = 1.0;
		G = 0.0;
		N = 0.0;
	}
	// Near the edges, brightness fades linearly. Above 700 the factor drops from 1 toward 0.3 at
	// 780, and below 420 it rises from 0.3 at 380. For wl of about 337 or lower the formula goes
	// negative and is clamped to 0 below.
	if (wl > 700)     
	{
		factor = 0.3 + 0.7 * (780 - wl) / 80.0;
	}
	else
	if (wl < 420)     
	{
		factor = 0.3 + 0.7 * (wl - 380) / 40.0;
	}
	else
	{
		factor = 1.0;
	}
	if (factor < 0.0)     
	{
		factor = 0.0;
	}
	// Exp(Gamma × Ln(x)) computes x raised to Gamma. Ln is undefined at 0, so zero channels and a
	// zero factor skip it. At 600 nm with Gamma 0.8: red is 1, green is (645 − 600) / 65 ≈ 0.692,
	// which becomes 255 × 0.692^0.8 ≈ 190, and blue is 0.
	if (factor == 0.0 || B == 0.0)     
	{
		B = 0.0;
	}
	else
	{
		B = 255 * Borland.Delphi.Units.System.Exp((Gamma * Borland.Delphi.Units.System.Ln(((factor * B)))));
	}
	if (factor == 0.0 || G == 0.0)     
	{
		G = 0.0;
	}
	else
	{
		G = 255 * Borland.Delphi.Units.System.Exp((Gamma * Borland.Delphi.Units.System.Ln(((factor * G)))));
	}
	if (factor == 0.0 || N == 0.0)     
	{
		N = 0.0;
	}
	else
	{
		N = 255 * Borland.Delphi.Units.System.Exp((Gamma * Borland.Delphi.Units.System.Ln(((factor * N)))));
	}
	// B goes to red and N to blue. With factor and channel both at most 1 and a positive Gamma,
	// the rounded values stay within 0..255 before the byte casts.
	WavelengthToColor = (TColor)(int)Borland.Vcl.Units.Windows.RGB(((byte)((int)System.Math.Round((double)(B)))), ((byte)((int)System.Math.Round((double)(G)))), ((byte)((int)System.Math.Round((double)(N)))));
	return WavelengthToColor;
	}

  /// <summary>
  /// Called as the last step of the static constructor. Its body is empty, so calling it has no
  /// effect.
  /// </summary>
  public static void Initialize()
  {
  }

	}
}
