/*
 * Loads the display texts for testSL's report tables, slide steps, scene object names and
 * regression summaries, and keeps them in static string fields. Most texts come from
 * AppCtrl.ResString, called once for each private gl_ field while the type initializes. The key is
 * the field's own name plus a trailing underscore, so gl_0010 reads "gl_0010_". A public field
 * then takes that value, either alone or joined with others by "\n". A few public fields hold
 * literals instead. C# runs static initializers in textual order, so each gl_ field has to stay
 * above every public field that reads it.
 */
using MatrixAlgebra;
using RegressionModels;


namespace NordeZo.DeaVision
{
  internal partial class testSL
  {
    
    // Поиск эталонных объектов        
    public static string best_status_bnr_087 = AppCtrl.ResString("best_status_bnr_087") + "\n";

    // Поиск эталонного объекта - big-лидер
    public static string big_status_bnr_088 = "Объект <_big> - Big-лидер\n";

    // Поиск эталонного объекта - наихудший объект
    public static string poor_status_bnr_089 = "Объект <_poor> - аутсайдер\n";

    // Поиск эталонного объекта - target-объект наихудшего объекта
    public static string targ_status_bnr_090 = "Идеал объекта <_poor>\n";

    // Эталонный анализ - эталонный объект
    public static string peer_status_bnr_091 = "Объект <_peer> - эталон\n";

    // Эталонный анализ - цитирующий объект
    public static string cit_status_bnr_092 = "Объект <_cit> - цитирующий\n";


    // Таблица различий между target-оценками и best-оценками
    static string gl_0010 = AppCtrl.ResString("gl_0010_");
    /// <summary>
    /// These lookups run once, by the time a static field of testSL is first read, and not again
    /// after that. If AppCtrl.ResString throws for any key in the file, initialization of the whole
    /// type fails. From then on, every access to a testSL static member throws
    /// TypeInitializationException, not just access to this table's texts.
    /// </summary>
    static string gl_0012 = AppCtrl.ResString("gl_0012_");
    static string gl_0020 = AppCtrl.ResString("gl_0020_");
    static string gl_0030 = AppCtrl.ResString("gl_0030_");
    static string gl_0040 = AppCtrl.ResString("gl_0040_");
    static string gl_0050 = AppCtrl.ResString("gl_0050_");
    static string gl_0060 = AppCtrl.ResString("gl_0060_");
    static string gl_0070 = AppCtrl.ResString("gl_0070_");
    static string gl_0075 = AppCtrl.ResString("gl_0075_");
    /// <summary>
    /// Builds a two-line heading in which each line ends in a newline. With gl_0010 = "A" and
    /// gl_0012 = "B" the result is "A\nB\n", three characters longer than the two parts together.
    /// If a lookup returned null, string concatenation treats it as empty and gives "\nB\n" rather
    /// than throwing. This only works because both gl_ fields are declared above; moved below, they
    /// would still be null here.
    /// </summary>
    public static string best_target_gap_tbl_001 = gl_0010+"\n"+gl_0012 + "\n";
    /// <summary>
    /// Fields _1 to _7 copy one lookup each, in declaration order: _1 takes gl_0020, _2 gl_0030,
    /// and so on up to _7, which takes gl_0075. Each copies the string reference at initialization,
    /// so reassigning a gl_ field afterwards leaves these values unchanged. The fields are not
    /// readonly, so any code with access can replace them.
    /// </summary>
    public static string best_target_gap_tbl_001_1 = gl_0020;
    public static string best_target_gap_tbl_001_2 = gl_0030;
    public static string best_target_gap_tbl_001_3 = gl_0040;
    public static string best_target_gap_tbl_001_4 = gl_0050;
    public static string best_target_gap_tbl_001_5 = gl_0060;
    public static string best_target_gap_tbl_001_6 = gl_0070;
    /// <summary>
    /// gl_0075 breaks the step of ten between keys. The key passed is simply the field's name plus
    /// an underscore, so the numbering has no meaning to the lookup, only to the field it lands in.
    /// </summary>
    public static string best_target_gap_tbl_001_7 = gl_0075;





    // Таблица различий между Big оценками и эффективной оценкой объекта
    static string gl_0080 = AppCtrl.ResString("gl_0080_");
    /// <summary>
    /// The nine lookups gl_0080 to gl_0150, including gl_0095 between gl_0090 and gl_0100, feed
    /// best_peer_gap_tbl_002 and _002_1 to _002_8 one-to-one. Nothing is joined here, so each
    /// public field equals exactly one resource string.
    /// </summary>
    static string gl_0090 = AppCtrl.ResString("gl_0090_");
    static string gl_0095 = AppCtrl.ResString("gl_0095_");
    static string gl_0100 = AppCtrl.ResString("gl_0100_");
    static string gl_0110 = AppCtrl.ResString("gl_0110_");
    static string gl_0120 = AppCtrl.ResString("gl_0120_");
    static string gl_0130 = AppCtrl.ResString("gl_0130_");
    static string gl_0140 = AppCtrl.ResString("gl_0140_");     
    static string gl_0150 = AppCtrl.ResString("gl_0150_");    
    /// <summary>
    /// Unlike best_target_gap_tbl_001, this table's heading is a single lookup with no "\n"
    /// appended, so any line break in it comes from the resource text itself.
    /// </summary>
    public static string best_peer_gap_tbl_002 = gl_0080;
    public static string best_peer_gap_tbl_002_1 = gl_0090;
    public static string best_peer_gap_tbl_002_2 = gl_0095;
    public static string best_peer_gap_tbl_002_3 = gl_0100;
    public static string best_peer_gap_tbl_002_4 = gl_0110;
    public static string best_peer_gap_tbl_002_5 = gl_0120;
    public static string best_peer_gap_tbl_002_6 = gl_0130;
    public static string best_peer_gap_tbl_002_7 = gl_0140;
    public static string best_peer_gap_tbl_002_8 = gl_0150;

    /// <summary>
    /// This group continues the best_peer_gap_tbl_002 series with _9 to _14 from gl_0160 to
    /// gl_0210, in the same order. Tabs rather than spaces sit before the equals signs, which has
    /// no effect on the values.
    /// </summary>
    static string gl_0160		= AppCtrl.ResString("gl_0160_");
    static string gl_0170		= AppCtrl.ResString("gl_0170_");
    static string gl_0180		= AppCtrl.ResString("gl_0180_");
    static string gl_0190		= AppCtrl.ResString("gl_0190_");
    static string gl_0200		= AppCtrl.ResString("gl_0200_");
    static string gl_0210		= AppCtrl.ResString("gl_0210_");

    /// <summary>
    /// The mapping is _9 from gl_0160 through _14 from gl_0210. A new lookup added to this group
    /// must go above the public field that reads it, or that field picks up null.
    /// </summary>
    public static string best_peer_gap_tbl_002_9 = gl_0160;
    public static string best_peer_gap_tbl_002_10 = gl_0170;
    public static string best_peer_gap_tbl_002_11 = gl_0180;
    public static string best_peer_gap_tbl_002_12 = gl_0190;
    public static string best_peer_gap_tbl_002_13 = gl_0200;
    public static string best_peer_gap_tbl_002_14 = gl_0210;



    /// <summary>
    /// This lookup and its reader form a pair between two larger groups, keeping the suffix count
    /// at _15. The lookup sits directly above its only reader, as the initialization order
    /// requires.
    /// </summary>
    static string gl_0220 = AppCtrl.ResString("gl_0220_");
     public static string best_peer_gap_tbl_002_15 = gl_0220;

    /// <summary>
    /// _16 to _20 take gl_0230 to gl_0270 one by one. This ends the best_peer_gap_tbl_002 series at
    /// 21 fields: the bare name plus _1 to _20.
    /// </summary>
    static string gl_0230 = AppCtrl.ResString("gl_0230_");
    static string gl_0240 = AppCtrl.ResString("gl_0240_");
    static string gl_0250 = AppCtrl.ResString("gl_0250_");
    static string gl_0260 = AppCtrl.ResString("gl_0260_");
    static string gl_0270 = AppCtrl.ResString("gl_0270_");
    public static string best_peer_gap_tbl_002_16 = gl_0230;
    public static string best_peer_gap_tbl_002_17 = gl_0240;
    public static string best_peer_gap_tbl_002_18 = gl_0250;
    public static string best_peer_gap_tbl_002_19 = gl_0260;
    public static string best_peer_gap_tbl_002_20 = gl_0270;







    // Таблица различий между target-оценками и оценками наихудшего объекта
     static string gl_0280 = AppCtrl.ResString("gl_0280_");
     /// <summary>
     /// gl_0282 and gl_0284 are read together with gl_0280 in the heading below; they are not
     /// copied to fields of their own.
     /// </summary>
     static string gl_0282 = AppCtrl.ResString("gl_0282_");
     static string gl_0284 = AppCtrl.ResString("gl_0284_");
    /// <summary>
    /// Three lookups are joined into three lines, each ending in "\n". With "A", "B" and "C" the
    /// result is "A\nB\nC\n", so any text appended to it starts on a fresh line.
    /// </summary>
    public static string target_poor_gap_tbl_003 = gl_0280 + "\n" + gl_0282 + "\n" + gl_0284 + "\n";

     /// <summary>
     /// The four lookups gl_0290 to gl_0320 feed target_poor_gap_tbl_003_1 to _4 in order, one
     /// string per field.
     /// </summary>
     static string gl_0290 = AppCtrl.ResString("gl_0290_");
     static string gl_0300 = AppCtrl.ResString("gl_0300_");
     static string gl_0310 = AppCtrl.ResString("gl_0310_");
     static string gl_0320 = AppCtrl.ResString("gl_0320_");
    public static string target_poor_gap_tbl_003_1 = gl_0290;
    public static string target_poor_gap_tbl_003_2 = gl_0300;
    public static string target_poor_gap_tbl_003_3 = gl_0310;
    public static string target_poor_gap_tbl_003_4 = gl_0320;






    // Таблица различий между big-оценками наихудшего объекта и эффективной оценкой объекта
     static string gl_0330 = AppCtrl.ResString("gl_0330_");
     /// <summary>
     /// This is the same three-line heading shape as target_poor_gap_tbl_003, built from gl_0330,
     /// gl_0332 and gl_0334.
     /// </summary>
     static string gl_0332 = AppCtrl.ResString("gl_0332_");
     static string gl_0334 = AppCtrl.ResString("gl_0334_");
    /// <summary>
    /// Every line, the last one included, is closed by "\n". Empty lookups would leave "\n\n\n",
    /// three blank lines, rather than an empty string.
    /// </summary>
    public static string poor_peer_gap_tbl_004 = gl_0330 + "\n" + gl_0332 + "\n" + gl_0334 + "\n";
     /// <summary>
     /// The nine lookups gl_0340 to gl_0420 map in order onto poor_peer_gap_tbl_004_1 to _9, with
     /// no joining.
     /// </summary>
     static string gl_0340 = AppCtrl.ResString("gl_0340_");
     static string gl_0350 = AppCtrl.ResString("gl_0350_");
     static string gl_0360 = AppCtrl.ResString("gl_0360_");
     static string gl_0370 = AppCtrl.ResString("gl_0370_");
     static string gl_0380 = AppCtrl.ResString("gl_0380_");
     static string gl_0390 = AppCtrl.ResString("gl_0390_");
     static string gl_0400 = AppCtrl.ResString("gl_0400_");
     static string gl_0410 = AppCtrl.ResString("gl_0410_");
     static string gl_0420 = AppCtrl.ResString("gl_0420_");
    public static string poor_peer_gap_tbl_004_1 = gl_0340;
    public static string poor_peer_gap_tbl_004_2 = gl_0350;
    public static string poor_peer_gap_tbl_004_3 = gl_0360;
    public static string poor_peer_gap_tbl_004_4 = gl_0370;
    public static string poor_peer_gap_tbl_004_5 = gl_0380;
    public static string poor_peer_gap_tbl_004_6 = gl_0390;
    public static string poor_peer_gap_tbl_004_7 = gl_0400;
    public static string poor_peer_gap_tbl_004_8 = gl_0410;
    public static string poor_peer_gap_tbl_004_9 = gl_0420;






    // Таблица сравнения входных и выходных параметров исследуемого объекта и его эталона
     static string gl_0430 = AppCtrl.ResString("gl_0430_");
     /// <summary>
     /// gl_0432 and gl_0434 supply the second and third lines of the target_peer_gap_tbl_005
     /// heading.
     /// </summary>
     static string gl_0432 = AppCtrl.ResString("gl_0432_");
     static string gl_0434 = AppCtrl.ResString("gl_0434_");
     static string gl_0440 = AppCtrl.ResString("gl_0440_");
     static string gl_0450 = AppCtrl.ResString("gl_0450_");
     static string gl_0460 = AppCtrl.ResString("gl_0460_");
     static string gl_0470 = AppCtrl.ResString("gl_0470_");
     static string gl_0480 = AppCtrl.ResString("gl_0480_");
     static string gl_0490 = AppCtrl.ResString("gl_0490_");
     static string gl_0500 = AppCtrl.ResString("gl_0500_");
     static string gl_0510 = AppCtrl.ResString("gl_0510_");
     static string gl_0520 = AppCtrl.ResString("gl_0520_");
     static string gl_0530 = AppCtrl.ResString("gl_0530_");
    /// <summary>
    /// Unlike the other three-line headings in this file, this one ends at gl_0434 with no trailing
    /// newline. "A", "B" and "C" give "A\nB\nC", so text appended to it continues on the third
    /// line.
    /// </summary>
    public static string target_peer_gap_tbl_005 = gl_0430 + "\n" + gl_0432 + "\n" + gl_0434;
    /// <summary>
    /// _1 to _9 take gl_0450 to gl_0530 in ascending order, one lookup per field.
    /// </summary>
    public static string target_peer_gap_tbl_005_1 = gl_0450;
    public static string target_peer_gap_tbl_005_2 = gl_0460;
    public static string target_peer_gap_tbl_005_3 = gl_0470;
    public static string target_peer_gap_tbl_005_4 = gl_0480;
    public static string target_peer_gap_tbl_005_5 = gl_0490;
    public static string target_peer_gap_tbl_005_6 = gl_0500;
    public static string target_peer_gap_tbl_005_7 = gl_0510;
    public static string target_peer_gap_tbl_005_8 = gl_0520;
    public static string target_peer_gap_tbl_005_9 = gl_0530;






    // Таблица анализа результатов big-peer-фонового оценивания
     static string gl_0540 = AppCtrl.ResString("gl_0540_");
     /// <summary>
     /// These lookups back the peer_poor_targ_lp_tbl_069 fields. Each field reads one gl_ value,
     /// except _5, which joins two.
     /// </summary>
     static string gl_0550 = AppCtrl.ResString("gl_0550_");
     static string gl_0560 = AppCtrl.ResString("gl_0560_");
     static string gl_0570 = AppCtrl.ResString("gl_0570_");
     static string gl_0572 = AppCtrl.ResString("gl_0572_");
     static string gl_0580 = AppCtrl.ResString("gl_0580_");
     static string gl_0590 = AppCtrl.ResString("gl_0590_");
     static string gl_0600 = AppCtrl.ResString("gl_0600_");
     static string gl_0610 = AppCtrl.ResString("gl_0610_");
    public static string peer_poor_targ_lp_tbl_069_1 = gl_0540;
    public static string peer_poor_targ_lp_tbl_069_2 = gl_0550;
    public static string peer_poor_targ_lp_tbl_069_3 = gl_0560;
    /// <summary>
    /// This is the only two-line value in the group: gl_0570, then "\n", then gl_0572, with nothing
    /// after it. "A" and "B" yield "A\nB".
    /// </summary>
    public static string peer_poor_targ_lp_tbl_069_5 = gl_0570 + "\n" + gl_0572;
    public static string peer_poor_targ_lp_tbl_069_6 = gl_0580;
    public static string peer_poor_targ_lp_tbl_069_7 = gl_0590;
    public static string peer_poor_targ_lp_tbl_069_8 = gl_0600;
    public static string peer_poor_targ_lp_tbl_069_9 = gl_0610;




    // Таблица анализа slack и накопленных дефляторов для наихудшего объекта
     static string gl_0620 = AppCtrl.ResString("gl_0620_");
     /// <summary>
     /// The seven lookups gl_0620 to gl_0680 map one-to-one onto poor_slack_val_tbl_086_1 to _7, in
     /// declaration order.
     /// </summary>
     static string gl_0630 = AppCtrl.ResString("gl_0630_");
     static string gl_0640 = AppCtrl.ResString("gl_0640_");
     static string gl_0650 = AppCtrl.ResString("gl_0650_");
     static string gl_0660 = AppCtrl.ResString("gl_0660_");
     static string gl_0670 = AppCtrl.ResString("gl_0670_");
     static string gl_0680 = AppCtrl.ResString("gl_0680_");
    public static string poor_slack_val_tbl_086_1 = gl_0620;
    public static string poor_slack_val_tbl_086_2 = gl_0630;
    public static string poor_slack_val_tbl_086_3 = gl_0640;
    public static string poor_slack_val_tbl_086_4 = gl_0650;
    public static string poor_slack_val_tbl_086_5 = gl_0660;
    public static string poor_slack_val_tbl_086_6 = gl_0670;
    public static string poor_slack_val_tbl_086_7 = gl_0680;




    // Таблица с информацией о полной эффективности объекта
     static string gl_0690 = AppCtrl.ResString("gl_0690_");
     /// <summary>
     /// gl_0690 to gl_0750 back total_eff_150 and its suffixed fields _1 to _6. The unsuffixed name
     /// takes the first lookup, gl_0690.
     /// </summary>
     static string gl_0700 = AppCtrl.ResString("gl_0700_");
     static string gl_0710 = AppCtrl.ResString("gl_0710_");
     static string gl_0720 = AppCtrl.ResString("gl_0720_");
     static string gl_0730 = AppCtrl.ResString("gl_0730_");
     static string gl_0740 = AppCtrl.ResString("gl_0740_");
     static string gl_0750 = AppCtrl.ResString("gl_0750_");
    public static string total_eff_150 = gl_0690;
    public static string total_eff_150_1 = gl_0700;
    public static string total_eff_150_2 = gl_0710;
    public static string total_eff_150_3 = gl_0720;
    public static string total_eff_150_4 = gl_0730;
    public static string total_eff_150_5 = gl_0740;
    public static string total_eff_150_6 = gl_0750;




    // Таблица с задействованными и недоиспользованными факторами для исследуемого объекта
     static string gl_0760 = AppCtrl.ResString("gl_0760_");
     /// <summary>
     /// Six lookups feed parameter_shortage_151 and _1 to _5, in order from gl_0760 to gl_0810, one
     /// string per field.
     /// </summary>
     static string gl_0770 = AppCtrl.ResString("gl_0770_");
     static string gl_0780 = AppCtrl.ResString("gl_0780_");
     static string gl_0790 = AppCtrl.ResString("gl_0790_");
     static string gl_0800 = AppCtrl.ResString("gl_0800_");
     static string gl_0810 = AppCtrl.ResString("gl_0810_");
    public static string parameter_shortage_151 = gl_0760;
    public static string parameter_shortage_151_1 = gl_0770;
    public static string parameter_shortage_151_2 = gl_0780;
    public static string parameter_shortage_151_3 = gl_0790;
    public static string parameter_shortage_151_4 = gl_0800;
    public static string parameter_shortage_151_5 = gl_0810;




    // Таблица с задействованными и недоиспользованными факторами для наихудшего объекта
     static string gl_0820 = AppCtrl.ResString("gl_0820_");
     /// <summary>
     /// This is the _prm twin of the block above. Its suffixed fields also take one lookup each,
     /// but the unsuffixed field joins two.
     /// </summary>
     static string gl_0822 = AppCtrl.ResString("gl_0822_");
     static string gl_0830 = AppCtrl.ResString("gl_0830_");
     static string gl_0840 = AppCtrl.ResString("gl_0840_");
     static string gl_0850 = AppCtrl.ResString("gl_0850_");
     static string gl_0860 = AppCtrl.ResString("gl_0860_");
     static string gl_0870 = AppCtrl.ResString("gl_0870_");
    /// <summary>
    /// gl_0820 and gl_0822 become a two-line value with no trailing newline. As a result
    /// parameter_shortage_151_prm has one more line than parameter_shortage_151, even though _1 to
    /// _5 of both series are single lookups.
    /// </summary>
    public static string parameter_shortage_151_prm = gl_0820 + "\n" + gl_0822;
    public static string parameter_shortage_151_1_prm = gl_0830;
    public static string parameter_shortage_151_2_prm = gl_0840;
    public static string parameter_shortage_151_3_prm = gl_0850;
    public static string parameter_shortage_151_4_prm = gl_0860;
    public static string parameter_shortage_151_5_prm = gl_0870;


    // Таблица с оценками эффективности объекта по моделям CCR и BCC
     static string gl_0880 = AppCtrl.ResString("gl_0880_");
     /// <summary>
     /// eff_ccr_bcc_compare_152 and _1 to _5 take gl_0880 to gl_0930, which are spaced ten apart.
     /// </summary>
     static string gl_0890 = AppCtrl.ResString("gl_0890_");
     static string gl_0900 = AppCtrl.ResString("gl_0900_");
     static string gl_0910 = AppCtrl.ResString("gl_0910_");
     static string gl_0920 = AppCtrl.ResString("gl_0920_");
     static string gl_0930 = AppCtrl.ResString("gl_0930_");
    public static string eff_ccr_bcc_compare_152 = gl_0880;
    public static string eff_ccr_bcc_compare_152_1 = gl_0890;
    public static string eff_ccr_bcc_compare_152_2 = gl_0900;
    public static string eff_ccr_bcc_compare_152_3 = gl_0910;
    public static string eff_ccr_bcc_compare_152_4 = gl_0920;
    public static string eff_ccr_bcc_compare_152_5 = gl_0930;



    // Таблица с оценками эффективности объекта по моделям CCR и BCC (продолжение)
     static string gl_0940 = AppCtrl.ResString("gl_0940_");
     /// <summary>
     /// The series continues at _6 to _11 from gl_0940 to gl_0990. The whole
     /// eff_ccr_bcc_compare_152 group therefore spans twelve fields from twelve separate lookups,
     /// with none joined.
     /// </summary>
     static string gl_0950 = AppCtrl.ResString("gl_0950_");
     static string gl_0960 = AppCtrl.ResString("gl_0960_");
     static string gl_0970 = AppCtrl.ResString("gl_0970_");
     static string gl_0980 = AppCtrl.ResString("gl_0980_");
     static string gl_0990 = AppCtrl.ResString("gl_0990_");
    public static string eff_ccr_bcc_compare_152_6 = gl_0940;
    public static string eff_ccr_bcc_compare_152_7 = gl_0950;
    public static string eff_ccr_bcc_compare_152_8 = gl_0960;
    public static string eff_ccr_bcc_compare_152_9 = gl_0970;
    public static string eff_ccr_bcc_compare_152_10 = gl_0980;
    public static string eff_ccr_bcc_compare_152_11 = gl_0990;






    // Таблица с оценками peer- и cit-объектов
     static string gl_1000 = AppCtrl.ResString("gl_1000_");
     /// <summary>
     /// peer_cit_compare_153 and _1 to _5 take gl_1000 to gl_1050 in order.
     /// </summary>
     static string gl_1010 = AppCtrl.ResString("gl_1010_");
     static string gl_1020 = AppCtrl.ResString("gl_1020_");
     static string gl_1030 = AppCtrl.ResString("gl_1030_");
     static string gl_1040 = AppCtrl.ResString("gl_1040_");
     static string gl_1050 = AppCtrl.ResString("gl_1050_");
    public static string peer_cit_compare_153 = gl_1000;
    public static string peer_cit_compare_153_1 = gl_1010;
    public static string peer_cit_compare_153_2 = gl_1020;
    public static string peer_cit_compare_153_3 = gl_1030;
    public static string peer_cit_compare_153_4 = gl_1040; 
    public static string peer_cit_compare_153_5 = gl_1050; 




    // Таблица с построениями для сравнительного анализа
     static string gl_1060 = AppCtrl.ResString("gl_1060_");
     /// <summary>
     /// _6 to _9 continue the same series from gl_1060 to gl_1090. peer_cit_compare_153 thus runs
     /// from the bare name up to _9, ten fields in all, with no joined values.
     /// </summary>
     static string gl_1070 = AppCtrl.ResString("gl_1070_");
     static string gl_1080 = AppCtrl.ResString("gl_1080_");
     static string gl_1090 = AppCtrl.ResString("gl_1090_");
    public static string peer_cit_compare_153_6 = gl_1060;
    public static string peer_cit_compare_153_7 = gl_1070;
    public static string peer_cit_compare_153_8 = gl_1080;
    public static string peer_cit_compare_153_9 = gl_1090; 
    


    
    // Таблица с построениями peer- и cit-объектов
     static string gl_1100 = AppCtrl.ResString("gl_1100_");
     /// <summary>
     /// The _prm series parallels peer_cit_compare_153. The bare name takes gl_1100, _0_prm takes
     /// gl_1110, and _1_prm to _5_prm take gl_1120 to gl_1160. Because of the extra _0_prm, the
     /// _prm series has one more field than its non-_prm counterpart at this point.
     /// </summary>
     static string gl_1110 = AppCtrl.ResString("gl_1110_");
     static string gl_1120 = AppCtrl.ResString("gl_1120_");
     static string gl_1130 = AppCtrl.ResString("gl_1130_");
     static string gl_1140 = AppCtrl.ResString("gl_1140_");
     static string gl_1150 = AppCtrl.ResString("gl_1150_");
     static string gl_1160 = AppCtrl.ResString("gl_1160_");
    public static string peer_cit_compare_153_prm = gl_1100;
                                                            
    public static string peer_cit_compare_153_0_prm = gl_1110;
    
    public static string peer_cit_compare_153_1_prm = gl_1120;
    
    public static string peer_cit_compare_153_2_prm = gl_1130;
   
    public static string peer_cit_compare_153_3_prm = gl_1140;
   
    public static string peer_cit_compare_153_4_prm = gl_1150;
    
    public static string peer_cit_compare_153_5_prm = gl_1160;




    // Построение peer- и cit-объектов  
     static string gl_1170 = AppCtrl.ResString("gl_1170_");
     /// <summary>
     /// _6_prm to _9_prm take gl_1170 to gl_1200. This completes the _prm series at eleven fields:
     /// the bare name, _0_prm and _1_prm to _9_prm.
     /// </summary>
     static string gl_1180 = AppCtrl.ResString("gl_1180_");
     static string gl_1190 = AppCtrl.ResString("gl_1190_");
     static string gl_1200 = AppCtrl.ResString("gl_1200_");
    public static string peer_cit_compare_153_6_prm = gl_1170;
   
    public static string peer_cit_compare_153_7_prm = gl_1180;
   
    public static string peer_cit_compare_153_8_prm = gl_1190;
    
    public static string peer_cit_compare_153_9_prm = gl_1200;




    // Коэффициенты lambda для peer- и cit-объектов
     static string gl_1210 = AppCtrl.ResString("gl_1210_");
     /// <summary>
     /// peer_cit_lambda_154 and _1 to _4 take gl_1210 to gl_1250, one lookup each.
     /// </summary>
     static string gl_1220 = AppCtrl.ResString("gl_1220_");
     static string gl_1230 = AppCtrl.ResString("gl_1230_");
     static string gl_1240 = AppCtrl.ResString("gl_1240_");
     static string gl_1250 = AppCtrl.ResString("gl_1250_");
    public static string peer_cit_lambda_154 = gl_1210;
    public static string peer_cit_lambda_154_1 = gl_1220;
   
    public static string peer_cit_lambda_154_2 = gl_1230;
    
    public static string peer_cit_lambda_154_3 = gl_1240;
    
    public static string peer_cit_lambda_154_4 = gl_1250;




    // Коэффициенты lambda для peer- и cit-объектов (продолжение)
     static string gl_1260 = AppCtrl.ResString("gl_1260_");
     /// <summary>
     /// peer_cit_lambda_155 joins gl_1260 and gl_1262 into two lines without a trailing newline,
     /// while its _1 field takes gl_1270 alone.
     /// </summary>
     static string gl_1262 = AppCtrl.ResString("gl_1262_");
     static string gl_1270 = AppCtrl.ResString("gl_1270_");
    public static string peer_cit_lambda_155 = gl_1260 + "\n" + gl_1262;
    public static string peer_cit_lambda_155_1 = gl_1270;



    
    // Сравнительный анализ наилучшего и наихудшего объектов
     static string gl_1280 = AppCtrl.ResString("gl_1280_");
     /// <summary>
     /// small_comp_best_poor_156 is a two-line join of gl_1280 and gl_1282, and _1 to _4 take
     /// gl_1290 to gl_1320.
     /// </summary>
     static string gl_1282 = AppCtrl.ResString("gl_1282_");
     static string gl_1290 = AppCtrl.ResString("gl_1290_");
     static string gl_1300 = AppCtrl.ResString("gl_1300_");
     static string gl_1310 = AppCtrl.ResString("gl_1310_");
     static string gl_1320 = AppCtrl.ResString("gl_1320_");
    /// <summary>
    /// With "A" and "B" this gives "A\nB". The missing trailing newline matches peer_cit_lambda_155
    /// and parameter_shortage_151_prm, but not the three-line headings above.
    /// </summary>
    public static string small_comp_best_poor_156 = gl_1280 + "\n" + gl_1282;
    public static string small_comp_best_poor_156_1 = gl_1290;
    public static string small_comp_best_poor_156_2 = gl_1300;
    public static string small_comp_best_poor_156_3 = gl_1310;
    public static string small_comp_best_poor_156_4 = gl_1320;




    // Слайд с расчетом по модели CCR
     static string gl_1330 = AppCtrl.ResString("gl_1330_");
     /// <summary>
     /// The CCR slide texts nameSlide_L01_sl01, create_CCR_L01_sl01 and target_CCR_L01_sl01 take
     /// gl_1330, gl_1340 and gl_1350 in that order.
     /// </summary>
     static string gl_1340 = AppCtrl.ResString("gl_1340_");
     static string gl_1350 = AppCtrl.ResString("gl_1350_");
    public static string nameSlide_L01_sl01 = gl_1330;
    public static string create_CCR_L01_sl01 = gl_1340;
    public static string target_CCR_L01_sl01 = gl_1350;


    
    // Слайд с расчетом по модели BCC
     static string gl_1360 = AppCtrl.ResString("gl_1360_");
     /// <summary>
     /// The BCC counterparts have the same three-field shape, fed by gl_1360 to gl_1380. Only the
     /// slide name ends in _BCC; the other two carry BCC in the middle of the name.
     /// </summary>
     static string gl_1370 = AppCtrl.ResString("gl_1370_");
     static string gl_1380 = AppCtrl.ResString("gl_1380_");
    public static string nameSlide_L01_sl01_BCC = gl_1360;
    public static string create_BCC_L01_sl01 = gl_1370;
     
    public static string target_BCC_L01_sl01 = gl_1380;




    // Построение ребер CCR
     static string gl_1390 = AppCtrl.ResString("gl_1390_");
     /// <summary>
     /// create_Ribs_CCR_101 and create_Ribs_CCR_WithoutSuper_101_1 are separate strings from
     /// separate keys, gl_1390 and gl_1400. Changing one resource does not affect the other.
     /// </summary>
     static string gl_1400 = AppCtrl.ResString("gl_1400_");
    public static string create_Ribs_CCR_101 = gl_1390;
    public static string create_Ribs_CCR_WithoutSuper_101_1 = gl_1400;
    



    // Построение и визуализация ребра CCR
     static string gl_1410 = AppCtrl.ResString("gl_1410_");
     /// <summary>
     /// create_Ribs_CCR_ccrbcc_101 and rib_CCR_102 read gl_1410 and gl_1420 respectively.
     /// </summary>
     static string gl_1420 = AppCtrl.ResString("gl_1420_");
    public static string create_Ribs_CCR_ccrbcc_101 = gl_1410;
    public static string rib_CCR_102 = gl_1420;
    
    


    // Визуализация наилучшего объекта
     static string gl_1430 = AppCtrl.ResString("gl_1430_");
     /// <summary>
     /// show_Best_CCR_103 and show_Best_BCC_103 come from gl_1430 and gl_1440, so the CCR and BCC
     /// step texts can differ.
     /// </summary>
     static string gl_1440 = AppCtrl.ResString("gl_1440_");
    public static string show_Best_CCR_103 = gl_1430;
     
    public static string show_Best_BCC_103 = gl_1440;
    


    // Наилучший объект CCR и BCC
     static string gl_1450 = AppCtrl.ResString("gl_1450_");
     /// <summary>
     /// best_CCR_104 and best_BCC_104 come from gl_1450 and gl_1460 in the same CCR-then-BCC order
     /// as the pair above.
     /// </summary>
     static string gl_1460 = AppCtrl.ResString("gl_1460_");
    public static string best_CCR_104 = gl_1450;
     
    public static string best_BCC_104 = gl_1460;
    


    // Построение оболочки множества объектов CCR  
    static string gl_1470 = AppCtrl.ResString("gl_1470_");
    /// <summary>
    /// create_Frontier_CCR_105 and its WithoutSuper variant _105_1 take gl_1470 and gl_1480.
    /// </summary>
    static string gl_1480 = AppCtrl.ResString("gl_1480_");
    public static string create_Frontier_CCR_105 = gl_1470;
    public static string create_Frontier_CCR_WithoutSuper_105_1 = gl_1480;



    // Построение оболочки множества объектов CCR  
    static string gl_1490 = AppCtrl.ResString("gl_1490_");
     /// <summary>
     /// create_Frontier_CCR_ccrbcc_105 reads gl_1490 alone and is a separate value from
     /// create_Frontier_CCR_105 and _105_1.
     /// </summary>
     public static string create_Frontier_CCR_ccrbcc_105 = gl_1490;
    



    // Оболочка множества объектов CCR  
    static string gl_1500 = AppCtrl.ResString("gl_1500_");
     /// <summary>
     /// frontier_CCR_106 and frontier_point_CCR_107 take gl_1500 and gl_1510.
     /// </summary>
     static string gl_1510 = AppCtrl.ResString("gl_1510_");
    public static string frontier_CCR_106 = gl_1500;
    public static string frontier_point_CCR_107 = gl_1510;
    




    // Создание CCR границы объекта
    static string gl_1520 = AppCtrl.ResString("gl_1520_");
     /// <summary>
     /// The three unenvelop step texts, plain, WithoutSuper and ccrbcc, come from gl_1520, gl_1530
     /// and gl_1540 in that order.
     /// </summary>
     static string gl_1530 = AppCtrl.ResString("gl_1530_");
     static string gl_1540 = AppCtrl.ResString("gl_1540_");
    public static string create_Unenvelop_CCR_108 = gl_1520;
    public static string create_Unenvelop_CCR_WithoutSuper_108_1 = gl_1530;
    public static string create_Unenvelop_CCR_ccrbcc_108 = gl_1540;




    // Граница CCR и ее точки
    static string gl_1550 = AppCtrl.ResString("gl_1550_");
     /// <summary>
     /// unenvelop_CCR_109 and unenvelop_point_CCR_110 take gl_1550 and gl_1560.
     /// </summary>
     static string gl_1560 = AppCtrl.ResString("gl_1560_");
    public static string unenvelop_CCR_109 = gl_1550;
    public static string unenvelop_point_CCR_110 = gl_1560;
    
    



    // Визуализация граничных объектов CCR  
     static string gl_1570 = AppCtrl.ResString("gl_1570_");
     /// <summary>
     /// obj_CCR_111, first_Part_FrontierCCR_112 and first_Part_unenvelop_CCR_113 take gl_1570 to
     /// gl_1590 in order.
     /// </summary>
     static string gl_1580 = AppCtrl.ResString("gl_1580_");
     static string gl_1590 = AppCtrl.ResString("gl_1590_");
    public static string obj_CCR_111 = gl_1570;
    public static string first_Part_FrontierCCR_112 = gl_1580;
    public static string first_Part_unenvelop_CCR_113 = gl_1590;
    



    // Визуализация второй части граничных объектов CCR  
     static string gl_1600 = AppCtrl.ResString("gl_1600_");
     /// <summary>
     /// Here each lookup is followed at once by its reader. This still satisfies the textual
     /// initialization order, because gl_1600 precedes second_Part_FrontierCCR_114 and gl_1610
     /// precedes second_Part_unenvelop_CCR_115.
     /// </summary>
     public static string second_Part_FrontierCCR_114 = gl_1600;
    
    static string gl_1610 = AppCtrl.ResString("gl_1610_");
     public static string second_Part_unenvelop_CCR_115 = gl_1610;
    



    // Визуализация первой и второй частей CCR  
    static string gl_1620 = AppCtrl.ResString("gl_1620_");
    /// <summary>
    /// first_Part_CCR_116 and second_Part_CCR_117 take gl_1620 and gl_1630.
    /// </summary>
    static string gl_1630 = AppCtrl.ResString("gl_1630_");
    public static string first_Part_CCR_116 = gl_1620;
    public static string second_Part_CCR_117 = gl_1630;
    

    // Визуализация наихудшего объекта
    static string gl_1640 = AppCtrl.ResString("gl_1640_");
     /// <summary>
     /// show_Poor_CCR_118 and show_Poor_BCC_118 take gl_1640 and gl_1650, mirroring the show_Best
     /// pair.
     /// </summary>
     static string gl_1650 = AppCtrl.ResString("gl_1650_");
    public static string show_Poor_CCR_118 = gl_1640;
    
    public static string show_Poor_BCC_118 = gl_1650;
    



    // Наихудший объект CCR и BCC
    static string gl_1660 = AppCtrl.ResString("gl_1660_");
     /// <summary>
     /// poor_CCR_119 and poor_BCC_119 take gl_1660 and gl_1670, mirroring best_CCR_104 and
     /// best_BCC_104.
     /// </summary>
     static string gl_1670 = AppCtrl.ResString("gl_1670_");
    public static string poor_CCR_119 = gl_1660;
    public static string poor_BCC_119 = gl_1670;
    



    // Визуализация технологической плоскости CCR  
   static string gl_1680 = AppCtrl.ResString("gl_1680_");
    /// <summary>
    /// show_Technology_Plane_CCR_120 and technology_Plane_CCR_121 take gl_1680 and gl_1690.
    /// </summary>
    static string gl_1690 = AppCtrl.ResString("gl_1690_");
    public static string show_Technology_Plane_CCR_120 = gl_1680;
    public static string technology_Plane_CCR_121 = gl_1690;






    // Визуализация ломаной функции модели производства  CCR  
    static string gl_1700 = AppCtrl.ResString("gl_1700_");
     /// <summary>
     /// The production-function trio, a step text, a curve text and a point text, takes gl_1700,
     /// gl_1710 and gl_1720 in order.
     /// </summary>
     static string gl_1710 = AppCtrl.ResString("gl_1710_");
     static string gl_1720 = AppCtrl.ResString("gl_1720_");
    public static string show_Production_Function_CCR_122 = gl_1700;
    public static string production_Function_CCR_123 = gl_1710;
    public static string point_production_Function_CCR_124 = gl_1720;
    




    // Визуализация технологических многоугольников CCR  
    static string gl_1730 = AppCtrl.ResString("gl_1730_");
     /// <summary>
     /// These two names end in a bare underscore with no number, unlike their neighbours. Any code
     /// that refers to them must use that exact spelling.
     /// </summary>
     static string gl_1740 = AppCtrl.ResString("gl_1740_");
    
    public static string show_Technology_Polygon_CCR_ = gl_1730;
    public static string technology_Polygon_CCR_ = gl_1740;
    




    // Визуализация плоскости изоэффективности CCR  
   static string gl_1750 = AppCtrl.ResString("gl_1750_");
    /// <summary>
    /// show_Isoprofit_Plane_CCR_125 and isoprofit_Plane_CCR_126 take gl_1750 and gl_1760.
    /// </summary>
    static string gl_1760 = AppCtrl.ResString("gl_1760_");
    
    public static string show_Isoprofit_Plane_CCR_125 = gl_1750;
    public static string isoprofit_Plane_CCR_126 = gl_1760;






    // Визуализация единичной изоэффективности CCR  
    static string gl_1770 = AppCtrl.ResString("gl_1770_");
    /// <summary>
    /// show_Isoprofit_Curve_CCR_127 and isoprofit_Curve_CCR_128 take gl_1770 and gl_1780.
    /// </summary>
    static string gl_1780 = AppCtrl.ResString("gl_1780_");
    
    public static string show_Isoprofit_Curve_CCR_127 = gl_1770;
    public static string isoprofit_Curve_CCR_128 = gl_1780;
    /// <summary>
    /// This field is set from a literal, not through AppCtrl.ResString, so its value stays the same
    /// whatever the resources hold.
    /// </summary>
    public static string point_Isoprofit_Curve_CCR_129 = "";




    // Визуализация многоугольников уровней изоэффективности CCR  
    static string gl_1790 = AppCtrl.ResString("gl_1790_");
     /// <summary>
     /// show_Isoprofit_Polygon_CCR_130 and isoprofit_Polygon_CCR_131 take gl_1790 and gl_1800.
     /// </summary>
     static string gl_1800 = AppCtrl.ResString("gl_1800_");
    public static string show_Isoprofit_Polygon_CCR_130 = gl_1790;
    public static string isoprofit_Polygon_CCR_131 = gl_1800;






    // Визуализация первой и второй частей единичной изоэффективности CCR  
    static string gl_1810 = AppCtrl.ResString("gl_1810_");
     /// <summary>
     /// The two show_ texts for the first and second frontier parts take gl_1810 and gl_1820 in
     /// order.
     /// </summary>
     static string gl_1820 = AppCtrl.ResString("gl_1820_");
    public static string show_First_Frontier_Part_Isoprofit_CCR_132 = gl_1810;
    public static string show_Second_Frontier_Part_Isoprofit_CCR_133 = gl_1820;
    





    // Первая и вторая части единичной изоэффективности CCR  
    static string gl_1830 = AppCtrl.ResString("gl_1830_");
     /// <summary>
     /// The matching object texts, first_ and second_Frontier_Part_Isoprofit_CCR_134 and _135, take
     /// gl_1830 and gl_1840.
     /// </summary>
     static string gl_1840 = AppCtrl.ResString("gl_1840_");
    public static string first_Frontier_Part_Isoprofit_CCR_134 = gl_1830;
    public static string second_Frontier_Part_Isoprofit_CCR_135 = gl_1840;
    





    // Визуализация частей единичной изоэффективности CCR по проекциям 
     static string gl_1850 		= AppCtrl.ResString("gl_1850_");
     /// <summary>
     /// gl_1850 to gl_1880 feed the four fields below in order: two show_ step texts first, then
     /// the two object texts.
     /// </summary>
     static string gl_1860		= AppCtrl.ResString("gl_1860_");
     static string gl_1870		= AppCtrl.ResString("gl_1870_");
     static string gl_1880		= AppCtrl.ResString("gl_1880_");

    
    public static string show_First_Unenvelop_Part_Isoprofit_CCR_136 = gl_1850;
    public static string show_Second_Unenvelop_Part_Isoprofit_CCR_137 = gl_1860;
    public static string first_Unenvelop_Part_Isoprofit_CCR_138 = gl_1870;
    public static string second_Unenvelop_Part_Isoprofit_CCR_139 = gl_1880;






    // Визуализация плоскости изокосты CCR  
    static string gl_1890  = AppCtrl.ResString("gl_1890_");
     /// <summary>
     /// From here on, the names split into stepName_ fields and objName_ fields; each takes one
     /// lookup. gl_1890 feeds the step and gl_1900 the plane object.
     /// </summary>
     static string gl_1900 = AppCtrl.ResString("gl_1900_"); 
    public static string stepName_Show_Isocost_Plane_CCR_140 = gl_1890;
    public static string objName_Isocost_Plane_CCR_141 = gl_1900;






    // Визуализация изокосты CCR  
     static string gl_1910 = AppCtrl.ResString("gl_1910_");
     /// <summary>
     /// The isocost curve step, curve object and point object take gl_1910, gl_1920 and gl_1930.
     /// </summary>
     static string gl_1920 = AppCtrl.ResString("gl_1920_");
     static string gl_1930 = AppCtrl.ResString("gl_1930_");
    public static string stepName_Show_Isocost_Curve_CCR_142 = gl_1910;
    public static string objName_Isocost_Curve_CCR_143 = gl_1920;
    public static string objName_Point_Isocost_Curve_CCR_144 = gl_1930;






    // Визуализация многоугольников изокосты CCR  
    static string gl_1940 = AppCtrl.ResString("gl_1940_");
    /// <summary>
    /// stepName_Show_Isocost_Polygon_CCR_145 and objName_Isocost_Polygon_CCR_146 take gl_1940 and
    /// gl_1950.
    /// </summary>
    static string gl_1950 = AppCtrl.ResString("gl_1950_");
    
    public static string stepName_Show_Isocost_Polygon_CCR_145 = gl_1940;
    public static string objName_Isocost_Polygon_CCR_146 = gl_1950;






    // Проецирование граничных объектов в различных плоскостях  
     static string gl_1960 = AppCtrl.ResString("gl_1960_");
     /// <summary>
     /// lect16_slide1_Name_ and lect16_slide2_Name_ take gl_1960 and gl_1970.
     /// </summary>
     static string gl_1970 = AppCtrl.ResString("gl_1970_");
    public static string lect16_slide1_Name_ = gl_1960;
    public static string lect16_slide2_Name_ = gl_1970;






    // Вывод итоговых таблиц исследования объекта 
    static string gl_1980 = AppCtrl.ResString("gl_1980_");
     /// <summary>
     /// The three lect18 slide names, PoorPeer, EffGraph and EffHistogram, take gl_1980, gl_1990
     /// and gl_1995 in order.
     /// </summary>
     static string gl_1990 = AppCtrl.ResString("gl_1990_");
     static string gl_1995 = AppCtrl.ResString("gl_1995_");

    public static string lect18_slidePoorPeer_Name_ = gl_1980;
    public static string lect18_slide_EffGraph_Name_ = gl_1990;
    public static string lect18_slide_EffHistogram_Name_ = gl_1995;






    // Визуализация наилучших объектов BCC  
     static string gl_2000 = AppCtrl.ResString("gl_2000_");
     /// <summary>
     /// stepName_Show_Best_Points_BCC_ and point_Best_BCC_ take gl_2000 and gl_2010.
     /// </summary>
     static string gl_2010 = AppCtrl.ResString("gl_2010_");
    public static string stepName_Show_Best_Points_BCC_ = gl_2000;
    public static string point_Best_BCC_ = gl_2010;






    // Визуализация наихудших объектов BCC  
     static string gl_2020 = AppCtrl.ResString("gl_2020_");
     /// <summary>
     /// The poor-point pair takes gl_2020 and gl_2030, mirroring the best-point pair above.
     /// </summary>
     static string gl_2030 = AppCtrl.ResString("gl_2030_");
    public static string stepName_Show_Poor_Points_BCC_ = gl_2020;
    public static string point_Poor_BCC_ = gl_2030;






    // Оболочка множества объектов BCC  
     static string gl_2040 = AppCtrl.ResString("gl_2040_");
     /// <summary>
     /// The frontier step texts, plain and ccrbcc, take gl_2040 and gl_2050. Both are stepName_
     /// fields; the frontier objects are in the next block.
     /// </summary>
     static string gl_2050 = AppCtrl.ResString("gl_2050_");
    public static string stepName_Show_Frontier_BCC_ = gl_2040;
    public static string stepName_Show_Frontier_ccrbcc_BCC_ = gl_2050;






    // Граница BCC и ее точки  
     static string gl_2060 = AppCtrl.ResString("gl_2060_");
     /// <summary>
     /// objName_Frontier_BCC_ and objName_Frontier_Point_BCC_ take gl_2060 and gl_2070.
     /// </summary>
     static string gl_2070 = AppCtrl.ResString("gl_2070_");
    public static string objName_Frontier_BCC_ = gl_2060;
    public static string objName_Frontier_Point_BCC_ = gl_2070;






    // Визуализация ребер рабочей оболочки BCC  
    static string gl_2080 = AppCtrl.ResString("gl_2080_");
    /// <summary>
    /// The rib step texts, plain and ccrbcc, take gl_2080 and gl_2090, in the same split as the
    /// frontier steps.
    /// </summary>
    static string gl_2090 = AppCtrl.ResString("gl_2090_");
    public static string stepName_Show_Ribs_BCC_ = gl_2080;
    public static string stepName_Show_Ribs_ccrbcc_BCC_ = gl_2090;






    //  визуализация ребра рабочей оболочки BCC 
    static string gl_2100 = AppCtrl.ResString("gl_2100_");
     /// <summary>
     /// objName_Rib_BCC_ is the single object text paired with those rib steps.
     /// </summary>
     public static string objName_Rib_BCC_ = gl_2100;






    // Визуализация текущего объекта  
    static string gl_2110  = AppCtrl.ResString("gl_2110_");
     /// <summary>
     /// stepName_Show_Current_Object_BCC_ and objName_Current_Object_BCC_ take gl_2110 and gl_2120.
     /// </summary>
     static string gl_2120 = AppCtrl.ResString("gl_2120_"); 

    public static string stepName_Show_Current_Object_BCC_ = gl_2110;
    public static string objName_Current_Object_BCC_ = gl_2120;






    // Создание и визуализация границы объекта BCC  
     static string gl_2130 = AppCtrl.ResString("gl_2130_");
     /// <summary>
     /// The unenvelop step texts, plain and ccrbcc, take gl_2130 and gl_2140.
     /// </summary>
     static string gl_2140 = AppCtrl.ResString("gl_2140_");
    public static string stepName_create_Unenvelop_BCC_ = gl_2130;
    public static string stepName_create_Unenvelop_ccrbcc_BCC_ = gl_2140;






    // Проекции границы объекта BCC  
     static string gl_2150 = AppCtrl.ResString("gl_2150_");
     /// <summary>
     /// Each projection gets its own key: ZOX from gl_2150, YOX from gl_2160 and ZOY from gl_2170.
     /// </summary>
     static string gl_2160 = AppCtrl.ResString("gl_2160_");
     static string gl_2170 = AppCtrl.ResString("gl_2170_");
    public static string objName_unenvelopBCC_ZOX = gl_2150;
    public static string objName_unenvelopBCC_YOX = gl_2160;
    public static string objName_unenvelopBCC_ZOY = gl_2170;






    // Визуализация точек границы эффективности, проекция ZOX  
     static string gl_2180 = AppCtrl.ResString("gl_2180_");
    /// <summary>
    /// Only the points name for ZOX is looked up; its single-point partner just below is a literal.
    /// </summary>
    public static string objName_Points_EffFrontierZOX_ = gl_2180;
    
    /// <summary>
    /// This is a literal rather than a lookup, like its YOX and ZOY counterparts below.
    /// </summary>
    public static string objName_SinglePoint_EffFrontierZOX_ = "";
    






    // Визуализация точек BCC горизонтальной проекции  
     static string gl_2190 = AppCtrl.ResString("gl_2190_");
    /// <summary>
    /// The YOX points name is looked up from gl_2190, while its single-point partner is a literal.
    /// </summary>
    public static string objName_Points_EffFrontierYOX_ = gl_2190;
    public static string objName_SinglePoint_EffFrontierYOX_ = "";






    // Визуализация точек BCC боковой проекции  
     static string gl_2200 = AppCtrl.ResString("gl_2200_");
    /// <summary>
    /// The ZOY points name is looked up from gl_2200, while its single-point partner is a literal.
    /// </summary>
    public static string objName_Points_EffFrontierZOY_ = gl_2200;
    public static string objName_SinglePoint_EffFrontierZOY_ = "";






    // Визуализация линий границы эффективности BCC
    static string gl_2210 = AppCtrl.ResString("gl_2210_");
    /// <summary>
    /// The line texts for ZOX, YOX and ZOY take gl_2210, gl_2220 and gl_2230, in the same
    /// projection order as the unenvelop names.
    /// </summary>
    static string gl_2220 = AppCtrl.ResString("gl_2220_");
    static string gl_2230 = AppCtrl.ResString("gl_2230_");
    public static string objName_Line_EffFrontierZOX_ = gl_2210;
    public static string objName_Line_EffFrontierYOX_ = gl_2220;
    public static string objName_Line_EffFrontierZOY_ = gl_2230;






    // Визуализация вертикальных и горизонтальных линий границы эффективности BCC
    static string gl_2240 = AppCtrl.ResString("gl_2240_");
    /// <summary>
    /// ZOX gets a vertical-line name, while YOX and ZOY get horizontal-line names; these come from
    /// gl_2240, gl_2250 and gl_2260.
    /// </summary>
    static string gl_2250 = AppCtrl.ResString("gl_2250_");
    static string gl_2260 = AppCtrl.ResString("gl_2260_");
    
    public static string objName_VertLine_EffFrontierZOX_ = gl_2240;
    public static string objName_HorzLine_EffFrontierYOX_ = gl_2250;
    public static string objName_HorzLine_EffFrontierZOY_ = gl_2260;






    // Визуализация технологической плоскости BCC  
     static string gl_2270 = AppCtrl.ResString("gl_2270_");
     /// <summary>
     /// The BCC technology-plane step and object take gl_2270 and gl_2280.
     /// </summary>
     static string gl_2280 = AppCtrl.ResString("gl_2280_");
    public static string stepName_show_Technology_Plane_BCC_ = gl_2270;
    public static string obj_Technology_Plane_BCC_ = gl_2280;






    // Визуализация ломаной функции модели производства  BCC  
    static string gl_2290 = AppCtrl.ResString("gl_2290_"); 
    /// <summary>
    /// Four lookups feed three step texts, plain, SuperBest and SuperTarget, followed by one curve
    /// object text. They are assigned in order from gl_2290 to gl_2320.
    /// </summary>
    static string gl_2300 = AppCtrl.ResString("gl_2300_"); 
    static string gl_2310 = AppCtrl.ResString("gl_2310_"); 
    static string gl_2320 = AppCtrl.ResString("gl_2320_");  
    
    public static string stepName_Show_Production_Function_BCC_ = gl_2290;
    public static string stepName_Show_Production_Function_SuperBestBCC_ = gl_2300;
    public static string stepName_Show_Production_Function_SuperTargetBCC_ = gl_2310;
    public static string objName_Production_Function_Curve_BCC_ = gl_2320;






    // Визуализация проекций функции модели производства  BCC  
     static string gl_2330 = AppCtrl.ResString("gl_2330_");
    /// <summary>
    /// The production-function projection step and object take gl_2330 and gl_2340.
    /// </summary>
    static string gl_2340 = AppCtrl.ResString("gl_2340_");
    public static string stepName_Show_ProductionFunction_Projection_BCC_ = gl_2330;
    public static string objName_ProductionFunction_Projection_BCC_ = gl_2340;






    // Визуализация плоскости изоэффективности BCC
   static string gl_2350 = AppCtrl.ResString("gl_2350_");
    /// <summary>
    /// The BCC isoprofit-plane step and object take gl_2350 and gl_2360.
    /// </summary>
    static string gl_2360 = AppCtrl.ResString("gl_2360_");
    public static string stepName_Show_Isoprofit_Plane_BCC_ = gl_2350;
    public static string objName_Isoprofit_Plane_BCC_ = gl_2360;






    // Визуализация кривой единичной изоэффективности BCC  
    static string gl_2370 = AppCtrl.ResString("gl_2370_");
     /// <summary>
     /// The curve step and curve object are looked up from gl_2370 and gl_2380, while the
     /// curve-point name is a literal.
     /// </summary>
     static string gl_2380 = AppCtrl.ResString("gl_2380_"); 
    public static string stepName_Show_Isoprofit_Curve_BCC_ = gl_2370;
    public static string objName_Isoprofit_Curve_BCC_ = gl_2380;
    public static string objName_Isoprofit_Curve_Point_BCC_ = "";





    // Визуализация многоугольников уровней изоэффективности BCC  
     static string gl_2400 = AppCtrl.ResString("gl_2400_");
     /// <summary>
     /// The keys jump from gl_2400 to gl_2510. The polygon step takes gl_2400 and the polygon
     /// object takes gl_2510.
     /// </summary>
     static string gl_2510 = AppCtrl.ResString("gl_2510_");
    public static string stepName_Show_Isoprofit_Polygon_BCC_ = gl_2400;
    public static string objName_Isoprofit_Polygon_BCC_ = gl_2510;






    // Визуализация первой части кривой единичной изоэффективности BCC  
     static string gl_2520 = AppCtrl.ResString("gl_2520_");
     /// <summary>
     /// The first frontier-part step and object take gl_2520 and gl_2530.
     /// </summary>
     static string gl_2530 = AppCtrl.ResString("gl_2530_"); 
    public static string stepName_Show_First_Frontier_Part_Isoprofit_BCC_ = gl_2520;
    public static string objName_First_Frontier_Part_Isoprofit_BCC_ = gl_2530;






    // Визуализация второй части кривой единичной изоэффективности BCC  
    static string gl_2540 = AppCtrl.ResString("gl_2540_");
     /// <summary>
     /// The second frontier-part step and object take gl_2540 and gl_2550.
     /// </summary>
     static string gl_2550 = AppCtrl.ResString("gl_2550_");
    public static string stepName_Show_Second_Frontier_Part_Isoprofit_BCC_ = gl_2540;
    public static string objName_Second_Frontier_Part_Isoprofit_BCC_ = gl_2550;






    //  визуализация первой части кривой единичной изоэффективности BCC по проекциям
    static string gl_2560 = AppCtrl.ResString("gl_2560_");
     /// <summary>
     /// One step text plus three projection objects, ZOX, YOX and ZOY, take gl_2560 to gl_2590 in
     /// that order.
     /// </summary>
     static string gl_2570 = AppCtrl.ResString("gl_2570_");
     static string gl_2580 = AppCtrl.ResString("gl_2580_");
     static string gl_2590 = AppCtrl.ResString("gl_2590_"); 

    public static string stepName_Show_First_Unenvelop_Part_Isoprofit_BCC_ = gl_2560;
    public static string objName_First_Part_UnenvelopZOX_Isoprofit_BCC_ = gl_2570;
    public static string objName_First_Part_UnenvelopYOX_Isoprofit_BCC_ = gl_2580;
    public static string objName_First_Part_UnenvelopZOY_Isoprofit_BCC_ = gl_2590;






    // Визуализация второй части кривой единичной изоэффективности BCC по проекциям
    static string gl_2600 = AppCtrl.ResString("gl_2600_");
     /// <summary>
     /// The second-part projections use the same layout, with the step text followed by ZOX, YOX
     /// and ZOY, fed by gl_2600 to gl_2630.
     /// </summary>
     static string gl_2610 = AppCtrl.ResString("gl_2610_");
     static string gl_2620 = AppCtrl.ResString("gl_2620_");
     static string gl_2630 = AppCtrl.ResString("gl_2630_");
    
    public static string stepName_Show_Second_Unenvelop_Part_Isoprofit_BCC_ = gl_2600;
    public static string objName_Second_Part_UnenvelopZOX_Isoprofit_BCC_ = gl_2610;
    public static string objName_Second_Part_UnenvelopYOX_Isoprofit_BCC_ = gl_2620;
    public static string objName_Second_Part_UnenvelopZOY_Isoprofit_BCC_ = gl_2630;






    // Визуализация плоскости изокосты BCC  
     static string gl_2640 = AppCtrl.ResString("gl_2640_");
     /// <summary>
     /// The BCC isocost-plane step and object take gl_2640 and gl_2650.
     /// </summary>
     static string gl_2650 = AppCtrl.ResString("gl_2650_");
    public static string stepName_Show_Isocost_Plane_BCC_ = gl_2640;
    public static string objName_Isocost_Plane_BCC_ = gl_2650;






    // Визуализация изокосты BCC  
     static string gl_2660 = AppCtrl.ResString("gl_2660_");
    /// <summary>
    /// The BCC isocost-curve step and object take gl_2660 and gl_2670.
    /// </summary>
    static string gl_2670 = AppCtrl.ResString("gl_2670_");
    public static string stepName_Show_Isocost_Curve_BCC_ = gl_2660;
    public static string objName_Isocost_Curve_BCC_ = gl_2670;






    // Визуализация многоугольников изокосты BCC  
    static string gl_2680 = AppCtrl.ResString("gl_2680_");
    /// <summary>
    /// The BCC isocost-polygon step and object take gl_2680 and gl_2690.
    /// </summary>
    static string gl_2690 = AppCtrl.ResString("gl_2690_"); 
    
    public static string stepName_Show_Isocost_Polygon_BCC_ = gl_2680;
    public static string objName_Isocost_Polygon_BCC_ = gl_2690;






    // Визуализация подписей осей
    static string gl_2700 = AppCtrl.ResString("gl_2700_");
    /// <summary>
    /// The ZOX label texts alternate between a lookup and its reader: gl_2700 feeds the curve label
    /// and gl_2710 the point label. This is valid because each read follows its own lookup.
    /// </summary>
    public static string objName_LabelCurveZOX = gl_2700;
    static string gl_2710 = AppCtrl.ResString("gl_2710_"); 
    public static string objName_LabelPointZOX = gl_2710;






    // Визуализация подписей осей
    static string gl_2720 = AppCtrl.ResString("gl_2720_");
    /// <summary>
    /// The YOX label pair repeats the ZOX layout with gl_2720 and gl_2730.
    /// </summary>
    public static string objName_LabelCurveYOX = gl_2720;
    static string gl_2730 = AppCtrl.ResString("gl_2730_"); 
    public static string objName_LabelPointYOX = gl_2730;






    // Визуализация подписей осей
     static string gl_2740 = AppCtrl.ResString("gl_2740_");
    public static string objName_LabelCurveZOY = gl_2740;
    /// <summary>
    /// The point label for ZOY reads gl_2750, which is declared directly above it, while the curve
    /// label above reads gl_2740.
    /// </summary>
    static string gl_2750 = AppCtrl.ResString("gl_2750_");
    public static string objName_LabelPointZOY = gl_2750;






    // Таблица описательных статистик  
    static string gl_2760 = AppCtrl.ResString("gl_2760_");
     /// <summary>
     /// The descriptive-statistics table name has Rus and Eng variants. Both come through
     /// AppCtrl.ResString, from the separate keys gl_2760 and gl_2765.
     /// </summary>
     static string gl_2765 = AppCtrl.ResString("gl_2765_");
    public static string tblName_DescriptiveStats_Rus_ = gl_2760;
    public static string tblName_DescriptiveStats_Eng_ = gl_2765;
    static string gl_2770 = AppCtrl.ResString("gl_2770_");
     static string gl_2780 = AppCtrl.ResString("gl_2780_");
     static string gl_2790 = AppCtrl.ResString("gl_2790_");
    /// <summary>
    /// The mean, standard-deviation and observation-count column headers take gl_2770, gl_2780 and
    /// gl_2790 in order.
    /// </summary>
    public static string colHdr_Mean_DescriptiveStats_ = gl_2770;
    public static string colHdr_StandardDeviation_DescriptiveStats_ = gl_2780;
    public static string colHdr_ObservationsNumber_DescriptiveStats_ = gl_2790;
    
    /// <summary>
    /// The Y and X row headers are literals padded with trailing spaces to one fixed width, not
    /// resource lookups. Changing the resources does not change them.
    /// </summary>
    public static string rowHdr_Y_DescriptiveStats_ = "Y           ";
    public static string rowHdr_X_DescriptiveStats_ = "X           ";




    // Таблица регрессионной модели                                                                           
     static string gl_2800 = AppCtrl.ResString("gl_2800_");
    
    static string gl_2805 = AppCtrl.ResString("gl_2805_");

    /// <summary>
    /// The regression-summary table name also has Rus and Eng variants, from the keys gl_2800 and
    /// gl_2805.
    /// </summary>
    public static string tblName_RegressionModelSummary_Rus_ = gl_2800;

    public static string tblName_RegressionModelSummary_Eng_ = gl_2805;


    
    /// <summary>
    /// This column header is a literal, not a lookup.
    /// </summary>
    public static string colHdr_ParamValue_ModelSummary_ = "";
    static string gl_2810 = AppCtrl.ResString("gl_2810_");
    static string gl_2820 = AppCtrl.ResString("gl_2820_"); 
    static string gl_2830 = AppCtrl.ResString("gl_2830_"); 
    static string gl_2840 = AppCtrl.ResString("gl_2840_"); 
    static string gl_2850 = AppCtrl.ResString("gl_2850_");
    static string gl_2860 = AppCtrl.ResString("gl_2860_");
    static string gl_2862 = AppCtrl.ResString("gl_2862_"); 
    static string gl_2865 = AppCtrl.ResString("gl_2865_"); 

    /// <summary>
    /// Eight lookups, gl_2810 to gl_2865, feed eight row headers in order: observations,
    /// significance level, multiple R, R square, adjusted R square, residual deviation,
    /// experimental F and theoretical F.
    /// </summary>
    public static string rowHdr_ObservationsNumber_ModelSummary_ = gl_2810;
    public static string rowHdr_SignificanceLevel_ModelSummary_ = gl_2820;
    public static string rowHdr_MultipleR_ModelSummary_ = gl_2830;
    public static string rowHdr_RSquare_ModelSummary_ = gl_2840;
    public static string rowHdr_AdjustedRSquare_ModelSummary_ = gl_2850;
    public static string rowHdr_StdDeviationResiduals_ModelSummary_ = gl_2860;
    public static string rowHdr_ExperimentalFTest_ModelSummary_ = gl_2862;
    public static string rowHdr_TheoreticalFTest_ModelSummary_ = gl_2865;






    // Строки в таблице исследования регрессионной модели                                                                           
     static string gl_2870 = AppCtrl.ResString("gl_2870_");
     static string gl_2872 = AppCtrl.ResString("gl_2872_");
    static string gl_2880 = AppCtrl.ResString("gl_2880_"); 
     static string gl_2890 = AppCtrl.ResString("gl_2890_");
     static string gl_2900 = AppCtrl.ResString("gl_2900_"); 

    /// <summary>
    /// The value starts with a newline and has none at the end. With gl_2870 = "A" and gl_2872 =
    /// "B" it is "\nA\nB", so it begins on a new line after whatever precedes it.
    /// </summary>
    public static string SummaryString_ExperimentalFTest_ModelSummary_ = "\n" + gl_2870 + "\n"+ gl_2872;
    /// <summary>
    /// Unlike its neighbours, this value has no leading newline, so it continues on the line where
    /// the text before it ends.
    /// </summary>
    public static string SummaryString_TheoreticalFTest_ModelSummary_ = gl_2880;
    
    /// <summary>
    /// The correct and incorrect verdicts each get one leading "\n". For example, "A" becomes
    /// "\nA".
    /// </summary>
    public static string SummaryString_ModelCorrect_ModelSummary_ = "\n" + gl_2890;
    public static string SummaryString_ModelIncorrect_ModelSummary_ = "\n" + gl_2900;






    // Таблица коэффициентов регрессионной модели                                                                               
     static string gl_2910 = AppCtrl.ResString("gl_2910_");
     static string gl_2915 = AppCtrl.ResString("gl_2915_"); 
    /// <summary>
    /// The coefficients table name has Rus and Eng variants, from gl_2910 and gl_2915.
    /// </summary>
    public static string tblName_CoefficientsInfo_Rus_ = gl_2910;
    public static string tblName_CoefficientsInfo_Eng_ = gl_2915;






    // Столбцы в таблице коэффициентов регрессионной модели                                                                               
     static string gl_2920 = AppCtrl.ResString("gl_2920_");
     static string gl_2930 = AppCtrl.ResString("gl_2930_");
     static string gl_2940 = AppCtrl.ResString("gl_2940_");
     static string gl_2950 = AppCtrl.ResString("gl_2950_"); 
     static string gl_2960 = AppCtrl.ResString("gl_2960_"); 
     static string gl_2970 = AppCtrl.ResString("gl_2970_"); 
    /// <summary>
    /// Six lookups, gl_2920 to gl_2970, feed the value, standard-error, t, theoretical-t,
    /// lower-bound and upper-bound column headers in order.
    /// </summary>
    public static string colHdr_CoeffValue_CoefficientsInfo_ = gl_2920;
    public static string colHdr_StdErr_CoefficientsInfo_	= gl_2930;
    public static string colHdr_tTest_CoefficientsInfo_ = gl_2940;
    public static string colHdr_tTestTheoretical_CoefficientsInfo_ = gl_2950;
    public static string colHdr_LowerConfidenceBound_CoefficientsInfo_  = gl_2960;
    public static string colHdr_UpperConfidenceBound_CoefficientsInfo_ = gl_2970;
    /// <summary>
    /// This significance column header is a literal made only of spaces, not a lookup.
    /// </summary>
    public static string colHdr_CoefficientSignificance_CoefficientsInfo_ = "            ";






    // Таблица дисперсионного анализа регрессионной модели                                                                                 
     static string gl_2990 = AppCtrl.ResString("gl_2990_");
     static string gl_2995 = AppCtrl.ResString("gl_2995_");
    /// <summary>
    /// The ANOVA table name takes gl_2990 for the Rus variant and gl_2995 for the Eng variant.
    /// </summary>
    public static string tblName_ANOVA_Rus_ = gl_2990;

    public static string tblName_ANOVA_Eng_ = gl_2995;



    // Столбцы в таблице дисперсионного анализа регрессионной модели  
     static string gl_3000 = AppCtrl.ResString("gl_3000_");
     static string gl_3010 = AppCtrl.ResString("gl_3010_");
     static string gl_3020 = AppCtrl.ResString("gl_3020_");
     static string gl_3030 = AppCtrl.ResString("gl_3030_"); 
    /// <summary>
    /// The ANOVA column headers for square sum, degrees of freedom, variance and F take gl_3000 to
    /// gl_3030 in order.
    /// </summary>
    public static string colHdr_SquareSum_ANOVA_ = gl_3000;
    public static string colHdr_DegreesOfFreedom_ANOVA_ = gl_3010;
    public static string colHdr_Variance_ANOVA_ = gl_3020;
    public static string colHdr_FTest_ANOVA_ = gl_3030;






    // Строки в таблице дисперсионного анализа регрессионной модели  
    static string gl_3040 = AppCtrl.ResString("gl_3040_");
    static string gl_3050 = AppCtrl.ResString("gl_3050_");
     static string gl_3060 = AppCtrl.ResString("gl_3060_"); 
    /// <summary>
    /// The regression, residual and total row headers take gl_3040, gl_3050 and gl_3060.
    /// </summary>
    public static string rowHdr_RegressionData_ANOVA_ = gl_3040;
    public static string rowHdr_ResidualData_ANOVA_ = gl_3050;
    public static string rowHdr_TotalData_ANOVA_ = gl_3060;






    // Итоговые строки дисперсионного анализа регрессионной модели                                                                               
     static string gl_3070 = AppCtrl.ResString("gl_3070_");
     static string gl_3072 = AppCtrl.ResString("gl_3072_");
     static string gl_3080 = AppCtrl.ResString("gl_3080_");
     static string gl_3090 = AppCtrl.ResString("gl_3090_");
    
    static string gl_3100 = AppCtrl.ResString("gl_3100_");
    /// <summary>
    /// This has the same shape as SummaryString_ExperimentalFTest_ModelSummary_. "A" and "B" give
    /// "\nA\nB", and the theoretical F text below has no leading newline.
    /// </summary>
    public static string SummaryString_ExperimentalFTest_ANOVA_ = "\n" +  gl_3070  + "\n" + gl_3072; 
    public static string SummaryString_TheoreticalFTest_ANOVA_ = gl_3080;
    /// <summary>
    /// The ANOVA verdicts, like their model-summary counterparts, each get one leading "\n" before
    /// gl_3090 and gl_3100.
    /// </summary>
    public static string SummaryString_ModelCorrect_ANOVA_ = "\n" + gl_3090;
    public static string SummaryString_ModelIncorrect_ANOVA_ = "\n" + gl_3100;







    // Таблица прогнозирования регрессионной модели                                                                              
     static string gl_3110 = AppCtrl.ResString("gl_3110_");
     static string gl_3115 = AppCtrl.ResString("gl_3115_");
    /// <summary>
    /// The prediction table name takes gl_3110 for the Rus variant and gl_3115 for the Eng variant.
    /// </summary>
    public static string tblName_PredY_Rus_ = gl_3110;
    public static string tblName_PredY_Eng_ = gl_3115;






    // Столбцы в таблице прогнозирования регрессионной модели                                                                            
     static string gl_3120 = AppCtrl.ResString("gl_3120_");
     static string gl_3130 = AppCtrl.ResString("gl_3130_");
     static string gl_3140 = AppCtrl.ResString("gl_3140_");
     static string gl_3150 = AppCtrl.ResString("gl_3150_");
     static string gl_3160 = AppCtrl.ResString("gl_3160_");
    
     static string gl_3170 = AppCtrl.ResString("gl_3170_");
    /// <summary>
    /// The six lookups gl_3120 to gl_3170 feed the observed, predicted, residual, standard-error,
    /// lower-bound and upper-bound column headers one-to-one.
    /// </summary>
    public static string colHdr_ObservedYValue_PredY_ = gl_3120;
    public static string colHdr_PredictedYValue_PredY_ = gl_3130;
    public static string colHdr_Residual_PredY_ = gl_3140;
    public static string colHdr_StdErrPredictedYValue_PredY_ = gl_3150;
    public static string colHdr_LowerConfBoundPredictedY_PredY_ = gl_3160;
    public static string colHdr_UpperConfBoundPredictedY_PredY_ = gl_3170;





  }
}
