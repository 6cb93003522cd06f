/*
 * Holds public constant strings, each naming a relative path under a VOICE root. The segment after
 * the root groups them: ending and transition lines, the title, Stage1, Stage2, the tutorial, hard
 * and neutral sets, falls, and cheat actions. The class has no state and no methods, so nothing
 * runs and no call order applies; callers read a value by name and pass the string on. Because C#
 * copies const values into each calling assembly at compile time, editing a path here reaches
 * other assemblies only after they are rebuilt. Declaration order has no effect on any value.
 */
namespace KanKikuchi.AudioManager
{
    /// <summary>
    /// Being static, this class cannot be instantiated or inherited; its only members are const
    /// strings, so a caller writes VOICEPath.N_1 rather than creating an object. Const strings can
    /// also serve as switch case labels and attribute arguments, which a static readonly field
    /// could not. Each value uses forward slashes and carries no file extension, so any code that
    /// turns these into assets must accept that exact form.
    /// </summary>
    public static class VOICEPath
    {
        /// <summary>
        /// The only entry whose name is a word rather than a prefix and number, yet its path sits
        /// in the Transition/Ending07 folder beside the ED07_n entries further down. Moving it to
        /// another folder means changing just this string; the ED07 values are unaffected because
        /// no constant is built from another.
        /// </summary>
        public const string GOKURI = "VOICE/Transition/Ending07/Gokuri";
        /// <summary>
        /// Five LaterEnding entries, LE_5 down to LE_1, are declared in descending order here. Each
        /// constant name matches its final path segment exactly, so LE_3 resolves to
        /// "VOICE/Transition/LaterEnding/LE_3". Order matters only to readers; the compiler gives
        /// every const its own fixed value regardless of position.
        /// </summary>
        public const string LE_5 = "VOICE/Transition/LaterEnding/LE_5";
        public const string LE_4 = "VOICE/Transition/LaterEnding/LE_4";
        public const string LE_3 = "VOICE/Transition/LaterEnding/LE_3";
        public const string LE_2 = "VOICE/Transition/LaterEnding/LE_2";
        /// <summary>
        /// LE_1 is the lowest number in this group; the LaterEnding folder has no LE_0 or LE_6 in
        /// this class, so a caller that computes "LE_" plus a number outside 1 to 5 would produce a
        /// path that no constant here names.
        /// </summary>
        public const string LE_1 = "VOICE/Transition/LaterEnding/LE_1";
        /// <summary>
        /// Six TutorialClear entries, TC_6 down to TC_1, follow the same pattern: constant name
        /// equals the last path segment, and the folder is Transition/TutorialClear. A value such
        /// as TC_4 expands to "VOICE/Transition/TutorialClear/TC_4".
        /// </summary>
        public const string TC_6 = "VOICE/Transition/TutorialClear/TC_6";
        public const string TC_5 = "VOICE/Transition/TutorialClear/TC_5";
        public const string TC_4 = "VOICE/Transition/TutorialClear/TC_4";
        public const string TC_3 = "VOICE/Transition/TutorialClear/TC_3";
        public const string TC_2 = "VOICE/Transition/TutorialClear/TC_2";
        public const string TC_1 = "VOICE/Transition/TutorialClear/TC_1";
        /// <summary>
        /// Names and paths differ here: the constant S1_C_7 has an underscore between S1 and C,
        /// while the path segment is "S1C_7" without it. Code that rebuilds a path from the
        /// constant name by string formatting would get "S1_C_7" and not match, so these seven
        /// Stage1Clear entries should be referenced through the constants.
        /// </summary>
        public const string S1_C_7 = "VOICE/Transition/Stage1Clear/S1C_7";
        public const string S1_C_6 = "VOICE/Transition/Stage1Clear/S1C_6";
        public const string S1_C_5 = "VOICE/Transition/Stage1Clear/S1C_5";
        public const string S1_C_4 = "VOICE/Transition/Stage1Clear/S1C_4";
        public const string S1_C_3 = "VOICE/Transition/Stage1Clear/S1C_3";
        public const string S1_C_2 = "VOICE/Transition/Stage1Clear/S1C_2";
        public const string S1_C_1 = "VOICE/Transition/Stage1Clear/S1C_1";
        /// <summary>
        /// Ending01 holds fourteen entries, ED01_14 down to ED01_1, in the Transition/Ending01
        /// folder. The two-digit suffixes mean ED01_1 and ED01_14 share a prefix, so a caller that
        /// matches by StartsWith("…/ED01_1") would hit ED01_1 and ED01_10 through ED01_14 alike.
        /// </summary>
        public const string ED01_14 = "VOICE/Transition/Ending01/ED01_14";
        public const string ED01_13 = "VOICE/Transition/Ending01/ED01_13";
        public const string ED01_12 = "VOICE/Transition/Ending01/ED01_12";
        public const string ED01_11 = "VOICE/Transition/Ending01/ED01_11";
        public const string ED01_10 = "VOICE/Transition/Ending01/ED01_10";
        public const string ED01_9 = "VOICE/Transition/Ending01/ED01_9";
        public const string ED01_8 = "VOICE/Transition/Ending01/ED01_8";
        public const string ED01_7 = "VOICE/Transition/Ending01/ED01_7";
        public const string ED01_6 = "VOICE/Transition/Ending01/ED01_6";
        public const string ED01_5 = "VOICE/Transition/Ending01/ED01_5";
        public const string ED01_4 = "VOICE/Transition/Ending01/ED01_4";
        public const string ED01_3 = "VOICE/Transition/Ending01/ED01_3";
        public const string ED01_2 = "VOICE/Transition/Ending01/ED01_2";
        /// <summary>
        /// ED01_1 closes the Ending01 block. The ending groups that follow repeat this layout with
        /// different counts, so the highest suffix in each block gives the number of lines in that
        /// ending: 14 here.
        /// </summary>
        public const string ED01_1 = "VOICE/Transition/Ending01/ED01_1";
        /// <summary>
        /// Ending02 holds eleven entries, ED02_11 down to ED02_1, all under Transition/Ending02. As
        /// with every ending block, the constant name and the file segment are identical, so ED02_7
        /// resolves to "VOICE/Transition/Ending02/ED02_7".
        /// </summary>
        public const string ED02_11 = "VOICE/Transition/Ending02/ED02_11";
        public const string ED02_10 = "VOICE/Transition/Ending02/ED02_10";
        public const string ED02_9 = "VOICE/Transition/Ending02/ED02_9";
        public const string ED02_8 = "VOICE/Transition/Ending02/ED02_8";
        public const string ED02_7 = "VOICE/Transition/Ending02/ED02_7";
        public const string ED02_6 = "VOICE/Transition/Ending02/ED02_6";
        public const string ED02_5 = "VOICE/Transition/Ending02/ED02_5";
        public const string ED02_4 = "VOICE/Transition/Ending02/ED02_4";
        public const string ED02_3 = "VOICE/Transition/Ending02/ED02_3";
        public const string ED02_2 = "VOICE/Transition/Ending02/ED02_2";
        public const string ED02_1 = "VOICE/Transition/Ending02/ED02_1";
        /// <summary>
        /// Ending03 is the longest ending block with fifteen entries, ED03_15 down to ED03_1. A
        /// caller that walks a sequence from 1 upward needs the top bound of 15 here, different
        /// from the 11 of Ending02 and Ending04.
        /// </summary>
        public const string ED03_15 = "VOICE/Transition/Ending03/ED03_15";
        public const string ED03_14 = "VOICE/Transition/Ending03/ED03_14";
        public const string ED03_13 = "VOICE/Transition/Ending03/ED03_13";
        public const string ED03_12 = "VOICE/Transition/Ending03/ED03_12";
        public const string ED03_11 = "VOICE/Transition/Ending03/ED03_11";
        public const string ED03_10 = "VOICE/Transition/Ending03/ED03_10";
        public const string ED03_9 = "VOICE/Transition/Ending03/ED03_9";
        public const string ED03_8 = "VOICE/Transition/Ending03/ED03_8";
        public const string ED03_7 = "VOICE/Transition/Ending03/ED03_7";
        public const string ED03_6 = "VOICE/Transition/Ending03/ED03_6";
        public const string ED03_5 = "VOICE/Transition/Ending03/ED03_5";
        public const string ED03_4 = "VOICE/Transition/Ending03/ED03_4";
        public const string ED03_3 = "VOICE/Transition/Ending03/ED03_3";
        public const string ED03_2 = "VOICE/Transition/Ending03/ED03_2";
        public const string ED03_1 = "VOICE/Transition/Ending03/ED03_1";
        /// <summary>
        /// Ending04 has eleven entries, ED04_11 down to ED04_1, in the Transition/Ending04 folder;
        /// the count matches Ending02, but the folders differ, so ED02_5 and ED04_5 are distinct
        /// strings.
        /// </summary>
        public const string ED04_11 = "VOICE/Transition/Ending04/ED04_11";
        public const string ED04_10 = "VOICE/Transition/Ending04/ED04_10";
        public const string ED04_9 = "VOICE/Transition/Ending04/ED04_9";
        public const string ED04_8 = "VOICE/Transition/Ending04/ED04_8";
        public const string ED04_7 = "VOICE/Transition/Ending04/ED04_7";
        public const string ED04_6 = "VOICE/Transition/Ending04/ED04_6";
        public const string ED04_5 = "VOICE/Transition/Ending04/ED04_5";
        public const string ED04_4 = "VOICE/Transition/Ending04/ED04_4";
        public const string ED04_3 = "VOICE/Transition/Ending04/ED04_3";
        public const string ED04_2 = "VOICE/Transition/Ending04/ED04_2";
        public const string ED04_1 = "VOICE/Transition/Ending04/ED04_1";
        /// <summary>
        /// Ending05 has twelve entries, ED05_12 down to ED05_1. Every path in this block begins
        /// "VOICE/Transition/Ending05/", so moving the folder would require editing twelve literals
        /// here, as no shared prefix constant exists.
        /// </summary>
        public const string ED05_12 = "VOICE/Transition/Ending05/ED05_12";
        public const string ED05_11 = "VOICE/Transition/Ending05/ED05_11";
        public const string ED05_10 = "VOICE/Transition/Ending05/ED05_10";
        public const string ED05_9 = "VOICE/Transition/Ending05/ED05_9";
        public const string ED05_8 = "VOICE/Transition/Ending05/ED05_8";
        public const string ED05_7 = "VOICE/Transition/Ending05/ED05_7";
        public const string ED05_6 = "VOICE/Transition/Ending05/ED05_6";
        public const string ED05_5 = "VOICE/Transition/Ending05/ED05_5";
        public const string ED05_4 = "VOICE/Transition/Ending05/ED05_4";
        public const string ED05_3 = "VOICE/Transition/Ending05/ED05_3";
        public const string ED05_2 = "VOICE/Transition/Ending05/ED05_2";
        public const string ED05_1 = "VOICE/Transition/Ending05/ED05_1";
        /// <summary>
        /// Ending06 has ten entries, ED06_10 down to ED06_1, under Transition/Ending06, and it is
        /// the shortest ending block apart from Ending08.
        /// </summary>
        public const string ED06_10 = "VOICE/Transition/Ending06/ED06_10";
        public const string ED06_9 = "VOICE/Transition/Ending06/ED06_9";
        public const string ED06_8 = "VOICE/Transition/Ending06/ED06_8";
        public const string ED06_7 = "VOICE/Transition/Ending06/ED06_7";
        public const string ED06_6 = "VOICE/Transition/Ending06/ED06_6";
        public const string ED06_5 = "VOICE/Transition/Ending06/ED06_5";
        public const string ED06_4 = "VOICE/Transition/Ending06/ED06_4";
        public const string ED06_3 = "VOICE/Transition/Ending06/ED06_3";
        public const string ED06_2 = "VOICE/Transition/Ending06/ED06_2";
        public const string ED06_1 = "VOICE/Transition/Ending06/ED06_1";
        /// <summary>
        /// Ending07 has fourteen numbered entries, ED07_14 down to ED07_1, sharing the
        /// Transition/Ending07 folder with GOKURI, which is declared at the top of the class rather
        /// than here.
        /// </summary>
        public const string ED07_14 = "VOICE/Transition/Ending07/ED07_14";
        public const string ED07_13 = "VOICE/Transition/Ending07/ED07_13";
        public const string ED07_12 = "VOICE/Transition/Ending07/ED07_12";
        public const string ED07_11 = "VOICE/Transition/Ending07/ED07_11";
        public const string ED07_10 = "VOICE/Transition/Ending07/ED07_10";
        public const string ED07_9 = "VOICE/Transition/Ending07/ED07_9";
        public const string ED07_8 = "VOICE/Transition/Ending07/ED07_8";
        public const string ED07_7 = "VOICE/Transition/Ending07/ED07_7";
        public const string ED07_6 = "VOICE/Transition/Ending07/ED07_6";
        public const string ED07_5 = "VOICE/Transition/Ending07/ED07_5";
        public const string ED07_4 = "VOICE/Transition/Ending07/ED07_4";
        public const string ED07_3 = "VOICE/Transition/Ending07/ED07_3";
        public const string ED07_2 = "VOICE/Transition/Ending07/ED07_2";
        public const string ED07_1 = "VOICE/Transition/Ending07/ED07_1";
        /// <summary>
        /// Ending08 has eight entries, ED08_8 down to ED08_1, the fewest of the ending blocks; it
        /// is also the last Transition/EndingNN folder referenced in this class.
        /// </summary>
        public const string ED08_8 = "VOICE/Transition/Ending08/ED08_8";
        public const string ED08_7 = "VOICE/Transition/Ending08/ED08_7";
        public const string ED08_6 = "VOICE/Transition/Ending08/ED08_6";
        public const string ED08_5 = "VOICE/Transition/Ending08/ED08_5";
        public const string ED08_4 = "VOICE/Transition/Ending08/ED08_4";
        public const string ED08_3 = "VOICE/Transition/Ending08/ED08_3";
        public const string ED08_2 = "VOICE/Transition/Ending08/ED08_2";
        public const string ED08_1 = "VOICE/Transition/Ending08/ED08_1";
        /// <summary>
        /// Title voice lines live directly under VOICE/Title, not under Transition. The constant
        /// names use upper-case TI while the file segments use "Ti", so TI_25 is
        /// "VOICE/Title/Ti_25"; C# string equality with == is ordinal and case-sensitive, so
        /// "TI_25" and "Ti_25" are different strings.
        /// </summary>
        public const string TI_25 = "VOICE/Title/Ti_25";
        public const string TI_24 = "VOICE/Title/Ti_24";
        public const string TI_23 = "VOICE/Title/Ti_23";
        public const string TI_22 = "VOICE/Title/Ti_22";
        public const string TI_21 = "VOICE/Title/Ti_21";
        public const string TI_20 = "VOICE/Title/Ti_20";
        public const string TI_19 = "VOICE/Title/Ti_19";
        public const string TI_18 = "VOICE/Title/Ti_18";
        public const string TI_17 = "VOICE/Title/Ti_17";
        public const string TI_16 = "VOICE/Title/Ti_16";
        public const string TI_15 = "VOICE/Title/Ti_15";
        public const string TI_14 = "VOICE/Title/Ti_14";
        public const string TI_13 = "VOICE/Title/Ti_13";
        public const string TI_12 = "VOICE/Title/Ti_12";
        public const string TI_11 = "VOICE/Title/Ti_11";
        public const string TI_10 = "VOICE/Title/Ti_10";
        /// <summary>
        /// From TI_9 down, the suffix is a single digit. The whole Title run, Ti_25 to Ti_1, is
        /// declared in numeric descending order, so the 25 entries are contiguous with none
        /// skipped.
        /// </summary>
        public const string TI_9 = "VOICE/Title/Ti_9";
        public const string TI_8 = "VOICE/Title/Ti_8";
        public const string TI_7 = "VOICE/Title/Ti_7";
        public const string TI_6 = "VOICE/Title/Ti_6";
        public const string TI_5 = "VOICE/Title/Ti_5";
        public const string TI_4 = "VOICE/Title/Ti_4";
        public const string TI_3 = "VOICE/Title/Ti_3";
        public const string TI_2 = "VOICE/Title/Ti_2";
        public const string TI_1 = "VOICE/Title/Ti_1";
        /// <summary>
        /// TITLE_CALL maps to "TitleCall" in the same Title folder as the Ti_n entries; its name
        /// inserts an underscore and changes case, so the path cannot be derived from the name by
        /// simple formatting.
        /// </summary>
        public const string TITLE_CALL = "VOICE/Title/TitleCall";
        /// <summary>
        /// TITLE_CALL2 differs from TITLE_CALL only by the trailing 2 in both the constant name and
        /// the path segment "TitleCall2".
        /// </summary>
        public const string TITLE_CALL2 = "VOICE/Title/TitleCall2";
        /// <summary>
        /// Seven StartHard entries, SH_7 down to SH_1, sit under Transition/StartHard. The constant
        /// name equals the file segment, for example SH_2 is "VOICE/Transition/StartHard/SH_2".
        /// </summary>
        public const string SH_7 = "VOICE/Transition/StartHard/SH_7";
        public const string SH_6 = "VOICE/Transition/StartHard/SH_6";
        public const string SH_5 = "VOICE/Transition/StartHard/SH_5";
        public const string SH_4 = "VOICE/Transition/StartHard/SH_4";
        public const string SH_3 = "VOICE/Transition/StartHard/SH_3";
        public const string SH_2 = "VOICE/Transition/StartHard/SH_2";
        public const string SH_1 = "VOICE/Transition/StartHard/SH_1";
        /// <summary>
        /// Nine StartTutorial entries, ST_9 down to ST_1, under Transition/StartTutorial. The ST
        /// prefix here and the SH prefix above live in separate folders, so their paths never
        /// collide even where the numbers match.
        /// </summary>
        public const string ST_9 = "VOICE/Transition/StartTutorial/ST_9";
        public const string ST_8 = "VOICE/Transition/StartTutorial/ST_8";
        public const string ST_7 = "VOICE/Transition/StartTutorial/ST_7";
        public const string ST_6 = "VOICE/Transition/StartTutorial/ST_6";
        public const string ST_5 = "VOICE/Transition/StartTutorial/ST_5";
        public const string ST_4 = "VOICE/Transition/StartTutorial/ST_4";
        public const string ST_3 = "VOICE/Transition/StartTutorial/ST_3";
        public const string ST_2 = "VOICE/Transition/StartTutorial/ST_2";
        public const string ST_1 = "VOICE/Transition/StartTutorial/ST_1";
        /// <summary>
        /// The Stage2 group starts here and continues, after a D&amp;R interruption, down to
        /// S2_1_1. Its names follow S2_&lt;section&gt;_&lt;line&gt;; sections go as high as 10001
        /// and line suffixes up to 20, all under the flat folder "VOICE/Stage2/" with no
        /// subfolders.
        /// </summary>
        public const string S2_64_2 = "VOICE/Stage2/S2_64_2";
        public const string S2_64_1 = "VOICE/Stage2/S2_64_1";
        public const string S2_63_2 = "VOICE/Stage2/S2_63_2";
        public const string S2_63_1 = "VOICE/Stage2/S2_63_1";
        /// <summary>
        /// These ten S2_62 entries carry a trailing underscore in both the constant name and the
        /// path, running 9_ down to 2_, then 10_, then 1_; that is descending string order, where
        /// "10_" sorts between "2_" and "1_".
        /// </summary>
        public const string S2_62_9_ = "VOICE/Stage2/S2_62_9_";
        public const string S2_62_8_ = "VOICE/Stage2/S2_62_8_";
        public const string S2_62_7_ = "VOICE/Stage2/S2_62_7_";
        public const string S2_62_6_ = "VOICE/Stage2/S2_62_6_";
        public const string S2_62_5_ = "VOICE/Stage2/S2_62_5_";
        public const string S2_62_4_ = "VOICE/Stage2/S2_62_4_";
        public const string S2_62_3_ = "VOICE/Stage2/S2_62_3_";
        public const string S2_62_2_ = "VOICE/Stage2/S2_62_2_";
        public const string S2_62_10_ = "VOICE/Stage2/S2_62_10_";
        public const string S2_62_1_ = "VOICE/Stage2/S2_62_1_";
        /// <summary>
        /// S2_62_1 and S2_62_1_ above are separate constants whose paths differ only by the final
        /// underscore: "VOICE/Stage2/S2_62_1" is 20 characters and the underscore form is 21.
        /// Swapping one for the other in a caller selects a different file.
        /// </summary>
        public const string S2_62_1 = "VOICE/Stage2/S2_62_1";
        public const string S2_61_2 = "VOICE/Stage2/S2_61_2";
        public const string S2_61_1 = "VOICE/Stage2/S2_61_1";
        /// <summary>
        /// Twenty S2_603 entries, S2_603_20 down to S2_603_1, declared in strict numeric descending
        /// order. S2_603_2 and S2_603_20 share a prefix, so prefix matching on the shorter one also
        /// catches the longer.
        /// </summary>
        public const string S2_603_20 = "VOICE/Stage2/S2_603_20";
        public const string S2_603_19 = "VOICE/Stage2/S2_603_19";
        public const string S2_603_18 = "VOICE/Stage2/S2_603_18";
        public const string S2_603_17 = "VOICE/Stage2/S2_603_17";
        public const string S2_603_16 = "VOICE/Stage2/S2_603_16";
        public const string S2_603_15 = "VOICE/Stage2/S2_603_15";
        public const string S2_603_14 = "VOICE/Stage2/S2_603_14";
        public const string S2_603_13 = "VOICE/Stage2/S2_603_13";
        public const string S2_603_12 = "VOICE/Stage2/S2_603_12";
        public const string S2_603_11 = "VOICE/Stage2/S2_603_11";
        public const string S2_603_10 = "VOICE/Stage2/S2_603_10";
        public const string S2_603_9 = "VOICE/Stage2/S2_603_9";
        public const string S2_603_8 = "VOICE/Stage2/S2_603_8";
        public const string S2_603_7 = "VOICE/Stage2/S2_603_7";
        public const string S2_603_6 = "VOICE/Stage2/S2_603_6";
        public const string S2_603_5 = "VOICE/Stage2/S2_603_5";
        public const string S2_603_4 = "VOICE/Stage2/S2_603_4";
        public const string S2_603_3 = "VOICE/Stage2/S2_603_3";
        public const string S2_603_2 = "VOICE/Stage2/S2_603_2";
        public const string S2_603_1 = "VOICE/Stage2/S2_603_1";
        /// <summary>
        /// Twenty S2_602 entries follow the same numeric descending layout as S2_603; only the
        /// section number in both name and path differs.
        /// </summary>
        public const string S2_602_20 = "VOICE/Stage2/S2_602_20";
        public const string S2_602_19 = "VOICE/Stage2/S2_602_19";
        public const string S2_602_18 = "VOICE/Stage2/S2_602_18";
        public const string S2_602_17 = "VOICE/Stage2/S2_602_17";
        public const string S2_602_16 = "VOICE/Stage2/S2_602_16";
        public const string S2_602_15 = "VOICE/Stage2/S2_602_15";
        public const string S2_602_14 = "VOICE/Stage2/S2_602_14";
        public const string S2_602_13 = "VOICE/Stage2/S2_602_13";
        public const string S2_602_12 = "VOICE/Stage2/S2_602_12";
        public const string S2_602_11 = "VOICE/Stage2/S2_602_11";
        public const string S2_602_10 = "VOICE/Stage2/S2_602_10";
        public const string S2_602_9 = "VOICE/Stage2/S2_602_9";
        public const string S2_602_8 = "VOICE/Stage2/S2_602_8";
        public const string S2_602_7 = "VOICE/Stage2/S2_602_7";
        public const string S2_602_6 = "VOICE/Stage2/S2_602_6";
        public const string S2_602_5 = "VOICE/Stage2/S2_602_5";
        public const string S2_602_4 = "VOICE/Stage2/S2_602_4";
        public const string S2_602_3 = "VOICE/Stage2/S2_602_3";
        public const string S2_602_2 = "VOICE/Stage2/S2_602_2";
        public const string S2_602_1 = "VOICE/Stage2/S2_602_1";
        /// <summary>
        /// Ten S2_601 entries, S2_601_10 down to S2_601_1, end the 60x sections; the Stage2 list
        /// then breaks off for the D&amp;R folder and resumes at S2_60_1.
        /// </summary>
        public const string S2_601_10 = "VOICE/Stage2/S2_601_10";
        public const string S2_601_9 = "VOICE/Stage2/S2_601_9";
        public const string S2_601_8 = "VOICE/Stage2/S2_601_8";
        public const string S2_601_7 = "VOICE/Stage2/S2_601_7";
        public const string S2_601_6 = "VOICE/Stage2/S2_601_6";
        public const string S2_601_5 = "VOICE/Stage2/S2_601_5";
        public const string S2_601_4 = "VOICE/Stage2/S2_601_4";
        public const string S2_601_3 = "VOICE/Stage2/S2_601_3";
        public const string S2_601_2 = "VOICE/Stage2/S2_601_2";
        public const string S2_601_1 = "VOICE/Stage2/S2_601_1";
        /// <summary>
        /// The D&amp;R folder name contains an ampersand inside a plain C# literal, so the
        /// character is part of the path itself. R_5 down to R_1 come first here, five entries.
        /// </summary>
        public const string R_5 = "VOICE/D&R/R_5";
        public const string R_4 = "VOICE/D&R/R_4";
        public const string R_3 = "VOICE/D&R/R_3";
        public const string R_2 = "VOICE/D&R/R_2";
        public const string R_1 = "VOICE/D&R/R_1";
        /// <summary>
        /// Five D entries, D_5 down to D_1, share the D&amp;R folder with the R entries above; D_3
        /// and R_3 differ only in their first letter.
        /// </summary>
        public const string D_5 = "VOICE/D&R/D_5";
        public const string D_4 = "VOICE/D&R/D_4";
        public const string D_3 = "VOICE/D&R/D_3";
        public const string D_2 = "VOICE/D&R/D_2";
        public const string D_1 = "VOICE/D&R/D_1";
        /// <summary>
        /// Stage2 resumes with S2_60_1. From here the sections run downward, 59 to 1, with the
        /// three-digit 400- and 500-series and the 100-, 1000- and 10000-series placed where their
        /// digits sort among the two-digit ones.
        /// </summary>
        public const string S2_60_1 = "VOICE/Stage2/S2_60_1";
        public const string S2_59_2 = "VOICE/Stage2/S2_59_2";
        public const string S2_59_1 = "VOICE/Stage2/S2_59_1";
        public const string S2_58_3 = "VOICE/Stage2/S2_58_3";
        public const string S2_58_2 = "VOICE/Stage2/S2_58_2";
        public const string S2_58_1 = "VOICE/Stage2/S2_58_1";
        public const string S2_57_2 = "VOICE/Stage2/S2_57_2";
        public const string S2_57_1 = "VOICE/Stage2/S2_57_1";
        public const string S2_56_2 = "VOICE/Stage2/S2_56_2";
        public const string S2_56_1 = "VOICE/Stage2/S2_56_1";
        public const string S2_55_1 = "VOICE/Stage2/S2_55_1";
        public const string S2_54_3 = "VOICE/Stage2/S2_54_3";
        public const string S2_54_2 = "VOICE/Stage2/S2_54_2";
        public const string S2_54_1 = "VOICE/Stage2/S2_54_1";
        public const string S2_53_3 = "VOICE/Stage2/S2_53_3";
        public const string S2_53_2 = "VOICE/Stage2/S2_53_2";
        public const string S2_53_1 = "VOICE/Stage2/S2_53_1";
        public const string S2_52_1 = "VOICE/Stage2/S2_52_1";
        public const string S2_51_3 = "VOICE/Stage2/S2_51_3";
        public const string S2_51_2 = "VOICE/Stage2/S2_51_2";
        public const string S2_51_1 = "VOICE/Stage2/S2_51_1";
        public const string S2_50_4 = "VOICE/Stage2/S2_50_4";
        public const string S2_50_3 = "VOICE/Stage2/S2_50_3";
        public const string S2_50_2 = "VOICE/Stage2/S2_50_2";
        public const string S2_50_1 = "VOICE/Stage2/S2_50_1";
        /// <summary>
        /// Five S2_500 entries, 5 down to 1, placed between S2_50 and S2_49: string order puts
        /// "S2_500" after "S2_50" and before "S2_49".
        /// </summary>
        public const string S2_500_5 = "VOICE/Stage2/S2_500_5";
        public const string S2_500_4 = "VOICE/Stage2/S2_500_4";
        public const string S2_500_3 = "VOICE/Stage2/S2_500_3";
        public const string S2_500_2 = "VOICE/Stage2/S2_500_2";
        public const string S2_500_1 = "VOICE/Stage2/S2_500_1";
        public const string S2_49_1 = "VOICE/Stage2/S2_49_1";
        public const string S2_48_1 = "VOICE/Stage2/S2_48_1";
        public const string S2_47_1 = "VOICE/Stage2/S2_47_1";
        /// <summary>
        /// S2_46 has ten entries, 10 down to 1, the largest single two-digit section between S2_60
        /// and S2_41.
        /// </summary>
        public const string S2_46_10 = "VOICE/Stage2/S2_46_10";
        public const string S2_46_9 = "VOICE/Stage2/S2_46_9";
        public const string S2_46_8 = "VOICE/Stage2/S2_46_8";
        public const string S2_46_7 = "VOICE/Stage2/S2_46_7";
        public const string S2_46_6 = "VOICE/Stage2/S2_46_6";
        public const string S2_46_5 = "VOICE/Stage2/S2_46_5";
        public const string S2_46_4 = "VOICE/Stage2/S2_46_4";
        public const string S2_46_3 = "VOICE/Stage2/S2_46_3";
        public const string S2_46_2 = "VOICE/Stage2/S2_46_2";
        public const string S2_46_1 = "VOICE/Stage2/S2_46_1";
        public const string S2_45_2 = "VOICE/Stage2/S2_45_2";
        public const string S2_45_1 = "VOICE/Stage2/S2_45_1";
        public const string S2_44_2 = "VOICE/Stage2/S2_44_2";
        public const string S2_44_1 = "VOICE/Stage2/S2_44_1";
        public const string S2_43_1 = "VOICE/Stage2/S2_43_1";
        public const string S2_42_1 = "VOICE/Stage2/S2_42_1";
        public const string S2_41_1 = "VOICE/Stage2/S2_41_1";
        /// <summary>
        /// Five S2_400 entries sit between S2_41_1 and S2_40_1, matching the string-order placement
        /// used for S2_500 above.
        /// </summary>
        public const string S2_400_5 = "VOICE/Stage2/S2_400_5";
        public const string S2_400_4 = "VOICE/Stage2/S2_400_4";
        public const string S2_400_3 = "VOICE/Stage2/S2_400_3";
        public const string S2_400_2 = "VOICE/Stage2/S2_400_2";
        public const string S2_400_1 = "VOICE/Stage2/S2_400_1";
        public const string S2_40_1 = "VOICE/Stage2/S2_40_1";
        /// <summary>
        /// S2_4 with four entries falls between S2_40_1 and S2_39_1, so single-digit section
        /// numbers appear amid the two-digit ones in string-descending order rather than at the
        /// end.
        /// </summary>
        public const string S2_4_4 = "VOICE/Stage2/S2_4_4";
        public const string S2_4_3 = "VOICE/Stage2/S2_4_3";
        public const string S2_4_2 = "VOICE/Stage2/S2_4_2";
        public const string S2_4_1 = "VOICE/Stage2/S2_4_1";
        public const string S2_39_1 = "VOICE/Stage2/S2_39_1";
        public const string S2_38_1 = "VOICE/Stage2/S2_38_1";
        public const string S2_37_1 = "VOICE/Stage2/S2_37_1";
        public const string S2_36_1 = "VOICE/Stage2/S2_36_1";
        public const string S2_35_1 = "VOICE/Stage2/S2_35_1";
        /// <summary>
        /// S2_34 mixes forms: 6, 5 and 4 have no trailing underscore, while 3_, 2_ and 1_ do. Both
        /// the constant names and the paths keep that difference, so S2_34_3_ is
        /// "VOICE/Stage2/S2_34_3_", with no S2_34_3 constant in this class.
        /// </summary>
        public const string S2_34_6 = "VOICE/Stage2/S2_34_6";
        public const string S2_34_5 = "VOICE/Stage2/S2_34_5";
        public const string S2_34_4 = "VOICE/Stage2/S2_34_4";
        /// <summary>
        /// The three underscore-suffixed S2_34 entries use the same trailing underscore convention
        /// seen in S2_62; the underscore is part of the filename segment, not a separator before
        /// further text.
        /// </summary>
        public const string S2_34_3_ = "VOICE/Stage2/S2_34_3_";
        public const string S2_34_2_ = "VOICE/Stage2/S2_34_2_";
        public const string S2_34_1_ = "VOICE/Stage2/S2_34_1_";
        /// <summary>
        /// S2_33 has twelve entries: 12 down to 7 plain, then 6_ down to 1_ with a trailing
        /// underscore, the same split pattern as S2_34 on a larger scale.
        /// </summary>
        public const string S2_33_12 = "VOICE/Stage2/S2_33_12";
        public const string S2_33_11 = "VOICE/Stage2/S2_33_11";
        public const string S2_33_10 = "VOICE/Stage2/S2_33_10";
        public const string S2_33_9 = "VOICE/Stage2/S2_33_9";
        public const string S2_33_8 = "VOICE/Stage2/S2_33_8";
        public const string S2_33_7 = "VOICE/Stage2/S2_33_7";
        /// <summary>
        /// From S2_33_6_ down, each path ends in an underscore; callers must use these exact
        /// constants, since formatting "S2_33_" plus a number would omit it.
        /// </summary>
        public const string S2_33_6_ = "VOICE/Stage2/S2_33_6_";
        public const string S2_33_5_ = "VOICE/Stage2/S2_33_5_";
        public const string S2_33_4_ = "VOICE/Stage2/S2_33_4_";
        public const string S2_33_3_ = "VOICE/Stage2/S2_33_3_";
        public const string S2_33_2_ = "VOICE/Stage2/S2_33_2_";
        public const string S2_33_1_ = "VOICE/Stage2/S2_33_1_";
        /// <summary>
        /// S2_32 has twelve plain entries, 12 down to 1, with no underscore variants, unlike its
        /// neighbours S2_33 and S2_34.
        /// </summary>
        public const string S2_32_12 = "VOICE/Stage2/S2_32_12";
        public const string S2_32_11 = "VOICE/Stage2/S2_32_11";
        public const string S2_32_10 = "VOICE/Stage2/S2_32_10";
        public const string S2_32_9 = "VOICE/Stage2/S2_32_9";
        public const string S2_32_8 = "VOICE/Stage2/S2_32_8";
        public const string S2_32_7 = "VOICE/Stage2/S2_32_7";
        public const string S2_32_6 = "VOICE/Stage2/S2_32_6";
        public const string S2_32_5 = "VOICE/Stage2/S2_32_5";
        public const string S2_32_4 = "VOICE/Stage2/S2_32_4";
        public const string S2_32_3 = "VOICE/Stage2/S2_32_3";
        public const string S2_32_2 = "VOICE/Stage2/S2_32_2";
        public const string S2_32_1 = "VOICE/Stage2/S2_32_1";
        /// <summary>
        /// The 30x sections, S2_303 with three entries and S2_302 with four, come before S2_301 and
        /// S2_30 in the listing.
        /// </summary>
        public const string S2_303_3 = "VOICE/Stage2/S2_303_3";
        public const string S2_303_2 = "VOICE/Stage2/S2_303_2";
        public const string S2_303_1 = "VOICE/Stage2/S2_303_1";
        public const string S2_302_4 = "VOICE/Stage2/S2_302_4";
        public const string S2_302_3 = "VOICE/Stage2/S2_302_3";
        public const string S2_302_2 = "VOICE/Stage2/S2_302_2";
        public const string S2_302_1 = "VOICE/Stage2/S2_302_1";
        public const string S2_301_3 = "VOICE/Stage2/S2_301_3";
        public const string S2_301_2 = "VOICE/Stage2/S2_301_2";
        /// <summary>
        /// S2_30_1 sits between S2_301_2 and S2_301_1 instead of after the whole S2_301 block.
        /// Because consts are independent, this position changes nothing; the three S2_301 values
        /// still resolve to their own paths.
        /// </summary>
        public const string S2_30_1 = "VOICE/Stage2/S2_30_1";
        public const string S2_301_1 = "VOICE/Stage2/S2_301_1";
        public const string S2_3_4 = "VOICE/Stage2/S2_3_4";
        public const string S2_3_3 = "VOICE/Stage2/S2_3_3";
        public const string S2_3_2 = "VOICE/Stage2/S2_3_2";
        public const string S2_3_1 = "VOICE/Stage2/S2_3_1";
        public const string S2_29_1 = "VOICE/Stage2/S2_29_1";
        public const string S2_28_1 = "VOICE/Stage2/S2_28_1";
        public const string S2_27_1 = "VOICE/Stage2/S2_27_1";
        public const string S2_26_2 = "VOICE/Stage2/S2_26_2";
        public const string S2_26_1 = "VOICE/Stage2/S2_26_1";
        public const string S2_25_3 = "VOICE/Stage2/S2_25_3";
        public const string S2_25_2 = "VOICE/Stage2/S2_25_2";
        public const string S2_25_1 = "VOICE/Stage2/S2_25_1";
        public const string S2_24_5 = "VOICE/Stage2/S2_24_5";
        public const string S2_24_4 = "VOICE/Stage2/S2_24_4";
        public const string S2_24_3 = "VOICE/Stage2/S2_24_3";
        public const string S2_24_2 = "VOICE/Stage2/S2_24_2";
        public const string S2_24_1 = "VOICE/Stage2/S2_24_1";
        public const string S2_23_5 = "VOICE/Stage2/S2_23_5";
        public const string S2_23_4 = "VOICE/Stage2/S2_23_4";
        public const string S2_23_3 = "VOICE/Stage2/S2_23_3";
        public const string S2_23_2 = "VOICE/Stage2/S2_23_2";
        public const string S2_23_1 = "VOICE/Stage2/S2_23_1";
        public const string S2_22_1 = "VOICE/Stage2/S2_22_1";
        public const string S2_21_3 = "VOICE/Stage2/S2_21_3";
        public const string S2_21_2 = "VOICE/Stage2/S2_21_2";
        public const string S2_21_1 = "VOICE/Stage2/S2_21_1";
        public const string S2_20_2 = "VOICE/Stage2/S2_20_2";
        public const string S2_20_1 = "VOICE/Stage2/S2_20_1";
        /// <summary>
        /// S2_203 has ten entries, 10 down to 1; S2_202 has six and S2_201 has two, all under the
        /// same flat Stage2 folder.
        /// </summary>
        public const string S2_203_10 = "VOICE/Stage2/S2_203_10";
        public const string S2_203_9 = "VOICE/Stage2/S2_203_9";
        public const string S2_203_8 = "VOICE/Stage2/S2_203_8";
        public const string S2_203_7 = "VOICE/Stage2/S2_203_7";
        public const string S2_203_6 = "VOICE/Stage2/S2_203_6";
        public const string S2_203_5 = "VOICE/Stage2/S2_203_5";
        public const string S2_203_4 = "VOICE/Stage2/S2_203_4";
        public const string S2_203_3 = "VOICE/Stage2/S2_203_3";
        public const string S2_203_2 = "VOICE/Stage2/S2_203_2";
        public const string S2_203_1 = "VOICE/Stage2/S2_203_1";
        public const string S2_202_6 = "VOICE/Stage2/S2_202_6";
        public const string S2_202_5 = "VOICE/Stage2/S2_202_5";
        public const string S2_202_4 = "VOICE/Stage2/S2_202_4";
        public const string S2_202_3 = "VOICE/Stage2/S2_202_3";
        public const string S2_202_2 = "VOICE/Stage2/S2_202_2";
        public const string S2_202_1 = "VOICE/Stage2/S2_202_1";
        public const string S2_201_2 = "VOICE/Stage2/S2_201_2";
        public const string S2_201_1 = "VOICE/Stage2/S2_201_1";
        public const string S2_19_6 = "VOICE/Stage2/S2_19_6";
        public const string S2_19_5 = "VOICE/Stage2/S2_19_5";
        public const string S2_19_4 = "VOICE/Stage2/S2_19_4";
        public const string S2_19_3 = "VOICE/Stage2/S2_19_3";
        public const string S2_19_2 = "VOICE/Stage2/S2_19_2";
        public const string S2_19_1 = "VOICE/Stage2/S2_19_1";
        public const string S2_18_1 = "VOICE/Stage2/S2_18_1";
        public const string S2_17_1 = "VOICE/Stage2/S2_17_1";
        public const string S2_16_1 = "VOICE/Stage2/S2_16_1";
        public const string S2_15_1 = "VOICE/Stage2/S2_15_1";
        public const string S2_14_1 = "VOICE/Stage2/S2_14_1";
        public const string S2_11_1 = "VOICE/Stage2/S2_11_1";
        /// <summary>
        /// S2_10001_2 has line suffix 2, and this class holds no S2_10001_1, so a loop over an
        /// S2_10001 section that starts at 1 would produce a path that no constant here names.
        /// </summary>
        public const string S2_10001_2 = "VOICE/Stage2/S2_10001_2";
        /// <summary>
        /// S2_10000_1 is the only entry of its section. Section numbers of five digits such as
        /// 10000 and 10001 still fit the S2_&lt;section&gt;_&lt;line&gt; shape, and string order
        /// puts them before S2_1000.
        /// </summary>
        public const string S2_10000_1 = "VOICE/Stage2/S2_10000_1";
        /// <summary>
        /// S2_1000 has three entries, then S2_100 has six: "S2_1000" sorts before "S2_100_" in
        /// descending string order because '0' is greater than '_' in ordinal comparison, and both
        /// blocks precede S2_10_1.
        /// </summary>
        public const string S2_1000_3 = "VOICE/Stage2/S2_1000_3";
        public const string S2_1000_2 = "VOICE/Stage2/S2_1000_2";
        public const string S2_1000_1 = "VOICE/Stage2/S2_1000_1";
        /// <summary>
        /// Six S2_100 entries, 6 down to 1; note S2_100_1 and S2_10_1 are distinct values that
        /// differ by one zero in the section.
        /// </summary>
        public const string S2_100_6 = "VOICE/Stage2/S2_100_6";
        public const string S2_100_5 = "VOICE/Stage2/S2_100_5";
        public const string S2_100_4 = "VOICE/Stage2/S2_100_4";
        public const string S2_100_3 = "VOICE/Stage2/S2_100_3";
        public const string S2_100_2 = "VOICE/Stage2/S2_100_2";
        public const string S2_100_1 = "VOICE/Stage2/S2_100_1";
        public const string S2_10_1 = "VOICE/Stage2/S2_10_1";
        public const string S2_9_1 = "VOICE/Stage2/S2_9_1";
        public const string S2_7_1 = "VOICE/Stage2/S2_7_1";
        public const string S2_6_1 = "VOICE/Stage2/S2_6_1";
        public const string S2_5_1 = "VOICE/Stage2/S2_5_1";
        public const string S2_2_5 = "VOICE/Stage2/S2_2_5";
        public const string S2_2_4 = "VOICE/Stage2/S2_2_4";
        public const string S2_2_3 = "VOICE/Stage2/S2_2_3";
        public const string S2_2_2 = "VOICE/Stage2/S2_2_2";
        public const string S2_2_1 = "VOICE/Stage2/S2_2_1";
        /// <summary>
        /// S2_1_1 ends the Stage2 group. The single-digit sections 9, 7, 6, 5, 2 and 1 appear just
        /// before it; the in-between numbers come elsewhere in the string order, like S2_4 and
        /// S2_3.
        /// </summary>
        public const string S2_1_1 = "VOICE/Stage2/S2_1_1";
        /// <summary>
        /// LaterFall has ten entries, LF_10 down to LF_1, directly under VOICE/LaterFall. The
        /// constant names match the final segments exactly.
        /// </summary>
        public const string LF_10 = "VOICE/LaterFall/LF_10";
        public const string LF_9 = "VOICE/LaterFall/LF_9";
        public const string LF_8 = "VOICE/LaterFall/LF_8";
        public const string LF_7 = "VOICE/LaterFall/LF_7";
        public const string LF_6 = "VOICE/LaterFall/LF_6";
        public const string LF_5 = "VOICE/LaterFall/LF_5";
        public const string LF_4 = "VOICE/LaterFall/LF_4";
        public const string LF_3 = "VOICE/LaterFall/LF_3";
        public const string LF_2 = "VOICE/LaterFall/LF_2";
        public const string LF_1 = "VOICE/LaterFall/LF_1";
        /// <summary>
        /// Cheat voice lines are split into subfolders of VOICE/Cheat by action: Cancel here with
        /// UCA_5 down to UCA_1, then Carry, PickUp, Release, Start1 and Start2 below.
        /// </summary>
        public const string UCA_5 = "VOICE/Cheat/Cancel/UCA_5";
        public const string UCA_4 = "VOICE/Cheat/Cancel/UCA_4";
        public const string UCA_3 = "VOICE/Cheat/Cancel/UCA_3";
        public const string UCA_2 = "VOICE/Cheat/Cancel/UCA_2";
        public const string UCA_1 = "VOICE/Cheat/Cancel/UCA_1";
        /// <summary>
        /// BigFall paths use "BigFall_n" while the constants use BIG_FALL_n, so BIG_FALL_3 resolves
        /// to "VOICE/BigFall/BigFall_3"; formatting from the constant name would not reproduce the
        /// path.
        /// </summary>
        public const string BIG_FALL_4 = "VOICE/BigFall/BigFall_4";
        public const string BIG_FALL_3 = "VOICE/BigFall/BigFall_3";
        public const string BIG_FALL_2 = "VOICE/BigFall/BigFall_2";
        public const string BIG_FALL_1 = "VOICE/BigFall/BigFall_1";
        /// <summary>
        /// BIG_FALL_0 makes this the only group numbered from 0: its five entries run 0 to 4, so an
        /// index taken straight from a zero-based counter maps onto them with no offset.
        /// </summary>
        public const string BIG_FALL_0 = "VOICE/BigFall/BigFall_0";
        /// <summary>
        /// Carry is the largest cheat set: UC_100 down to UC_1, one hundred entries in numeric
        /// descending order under VOICE/Cheat/Carry, with no number skipped.
        /// </summary>
        public const string UC_100 = "VOICE/Cheat/Carry/UC_100";
        public const string UC_99 = "VOICE/Cheat/Carry/UC_99";
        public const string UC_98 = "VOICE/Cheat/Carry/UC_98";
        public const string UC_97 = "VOICE/Cheat/Carry/UC_97";
        public const string UC_96 = "VOICE/Cheat/Carry/UC_96";
        public const string UC_95 = "VOICE/Cheat/Carry/UC_95";
        public const string UC_94 = "VOICE/Cheat/Carry/UC_94";
        public const string UC_93 = "VOICE/Cheat/Carry/UC_93";
        public const string UC_92 = "VOICE/Cheat/Carry/UC_92";
        public const string UC_91 = "VOICE/Cheat/Carry/UC_91";
        public const string UC_90 = "VOICE/Cheat/Carry/UC_90";
        public const string UC_89 = "VOICE/Cheat/Carry/UC_89";
        public const string UC_88 = "VOICE/Cheat/Carry/UC_88";
        public const string UC_87 = "VOICE/Cheat/Carry/UC_87";
        public const string UC_86 = "VOICE/Cheat/Carry/UC_86";
        public const string UC_85 = "VOICE/Cheat/Carry/UC_85";
        public const string UC_84 = "VOICE/Cheat/Carry/UC_84";
        public const string UC_83 = "VOICE/Cheat/Carry/UC_83";
        public const string UC_82 = "VOICE/Cheat/Carry/UC_82";
        public const string UC_81 = "VOICE/Cheat/Carry/UC_81";
        public const string UC_80 = "VOICE/Cheat/Carry/UC_80";
        public const string UC_79 = "VOICE/Cheat/Carry/UC_79";
        public const string UC_78 = "VOICE/Cheat/Carry/UC_78";
        public const string UC_77 = "VOICE/Cheat/Carry/UC_77";
        public const string UC_76 = "VOICE/Cheat/Carry/UC_76";
        public const string UC_75 = "VOICE/Cheat/Carry/UC_75";
        public const string UC_74 = "VOICE/Cheat/Carry/UC_74";
        public const string UC_73 = "VOICE/Cheat/Carry/UC_73";
        public const string UC_72 = "VOICE/Cheat/Carry/UC_72";
        public const string UC_71 = "VOICE/Cheat/Carry/UC_71";
        public const string UC_70 = "VOICE/Cheat/Carry/UC_70";
        public const string UC_69 = "VOICE/Cheat/Carry/UC_69";
        public const string UC_68 = "VOICE/Cheat/Carry/UC_68";
        public const string UC_67 = "VOICE/Cheat/Carry/UC_67";
        public const string UC_66 = "VOICE/Cheat/Carry/UC_66";
        public const string UC_65 = "VOICE/Cheat/Carry/UC_65";
        public const string UC_64 = "VOICE/Cheat/Carry/UC_64";
        public const string UC_63 = "VOICE/Cheat/Carry/UC_63";
        public const string UC_62 = "VOICE/Cheat/Carry/UC_62";
        public const string UC_61 = "VOICE/Cheat/Carry/UC_61";
        public const string UC_60 = "VOICE/Cheat/Carry/UC_60";
        public const string UC_59 = "VOICE/Cheat/Carry/UC_59";
        public const string UC_58 = "VOICE/Cheat/Carry/UC_58";
        public const string UC_57 = "VOICE/Cheat/Carry/UC_57";
        public const string UC_56 = "VOICE/Cheat/Carry/UC_56";
        public const string UC_55 = "VOICE/Cheat/Carry/UC_55";
        public const string UC_54 = "VOICE/Cheat/Carry/UC_54";
        public const string UC_53 = "VOICE/Cheat/Carry/UC_53";
        public const string UC_52 = "VOICE/Cheat/Carry/UC_52";
        public const string UC_51 = "VOICE/Cheat/Carry/UC_51";
        public const string UC_50 = "VOICE/Cheat/Carry/UC_50";
        public const string UC_49 = "VOICE/Cheat/Carry/UC_49";
        public const string UC_48 = "VOICE/Cheat/Carry/UC_48";
        public const string UC_47 = "VOICE/Cheat/Carry/UC_47";
        public const string UC_46 = "VOICE/Cheat/Carry/UC_46";
        public const string UC_45 = "VOICE/Cheat/Carry/UC_45";
        public const string UC_44 = "VOICE/Cheat/Carry/UC_44";
        public const string UC_43 = "VOICE/Cheat/Carry/UC_43";
        public const string UC_42 = "VOICE/Cheat/Carry/UC_42";
        public const string UC_41 = "VOICE/Cheat/Carry/UC_41";
        public const string UC_40 = "VOICE/Cheat/Carry/UC_40";
        public const string UC_39 = "VOICE/Cheat/Carry/UC_39";
        public const string UC_38 = "VOICE/Cheat/Carry/UC_38";
        public const string UC_37 = "VOICE/Cheat/Carry/UC_37";
        public const string UC_36 = "VOICE/Cheat/Carry/UC_36";
        public const string UC_35 = "VOICE/Cheat/Carry/UC_35";
        public const string UC_34 = "VOICE/Cheat/Carry/UC_34";
        public const string UC_33 = "VOICE/Cheat/Carry/UC_33";
        public const string UC_32 = "VOICE/Cheat/Carry/UC_32";
        public const string UC_31 = "VOICE/Cheat/Carry/UC_31";
        public const string UC_30 = "VOICE/Cheat/Carry/UC_30";
        public const string UC_29 = "VOICE/Cheat/Carry/UC_29";
        public const string UC_28 = "VOICE/Cheat/Carry/UC_28";
        public const string UC_27 = "VOICE/Cheat/Carry/UC_27";
        public const string UC_26 = "VOICE/Cheat/Carry/UC_26";
        public const string UC_25 = "VOICE/Cheat/Carry/UC_25";
        public const string UC_24 = "VOICE/Cheat/Carry/UC_24";
        public const string UC_23 = "VOICE/Cheat/Carry/UC_23";
        public const string UC_22 = "VOICE/Cheat/Carry/UC_22";
        public const string UC_21 = "VOICE/Cheat/Carry/UC_21";
        public const string UC_20 = "VOICE/Cheat/Carry/UC_20";
        public const string UC_19 = "VOICE/Cheat/Carry/UC_19";
        public const string UC_18 = "VOICE/Cheat/Carry/UC_18";
        public const string UC_17 = "VOICE/Cheat/Carry/UC_17";
        public const string UC_16 = "VOICE/Cheat/Carry/UC_16";
        public const string UC_15 = "VOICE/Cheat/Carry/UC_15";
        public const string UC_14 = "VOICE/Cheat/Carry/UC_14";
        public const string UC_13 = "VOICE/Cheat/Carry/UC_13";
        public const string UC_12 = "VOICE/Cheat/Carry/UC_12";
        public const string UC_11 = "VOICE/Cheat/Carry/UC_11";
        public const string UC_10 = "VOICE/Cheat/Carry/UC_10";
        public const string UC_9 = "VOICE/Cheat/Carry/UC_9";
        public const string UC_8 = "VOICE/Cheat/Carry/UC_8";
        public const string UC_7 = "VOICE/Cheat/Carry/UC_7";
        public const string UC_6 = "VOICE/Cheat/Carry/UC_6";
        public const string UC_5 = "VOICE/Cheat/Carry/UC_5";
        public const string UC_4 = "VOICE/Cheat/Carry/UC_4";
        public const string UC_3 = "VOICE/Cheat/Carry/UC_3";
        public const string UC_2 = "VOICE/Cheat/Carry/UC_2";
        /// <summary>
        /// UC_1 is the lowest Carry entry; with UC_100 it bounds the set to 1–100, so a caller
        /// choosing by number should stay in that range to hit a declared path.
        /// </summary>
        public const string UC_1 = "VOICE/Cheat/Carry/UC_1";
        /// <summary>
        /// PickUp has ten entries, UP_10 down to UP_1, under VOICE/Cheat/PickUp; the UP prefix is
        /// distinct from UC and UR, so numbers can repeat across these folders without clashes.
        /// </summary>
        public const string UP_10 = "VOICE/Cheat/PickUp/UP_10";
        public const string UP_9 = "VOICE/Cheat/PickUp/UP_9";
        public const string UP_8 = "VOICE/Cheat/PickUp/UP_8";
        public const string UP_7 = "VOICE/Cheat/PickUp/UP_7";
        public const string UP_6 = "VOICE/Cheat/PickUp/UP_6";
        public const string UP_5 = "VOICE/Cheat/PickUp/UP_5";
        public const string UP_4 = "VOICE/Cheat/PickUp/UP_4";
        public const string UP_3 = "VOICE/Cheat/PickUp/UP_3";
        public const string UP_2 = "VOICE/Cheat/PickUp/UP_2";
        public const string UP_1 = "VOICE/Cheat/PickUp/UP_1";
        /// <summary>
        /// Release has fifteen entries, UR_15 down to UR_1, under VOICE/Cheat/Release.
        /// </summary>
        public const string UR_15 = "VOICE/Cheat/Release/UR_15";
        public const string UR_14 = "VOICE/Cheat/Release/UR_14";
        public const string UR_13 = "VOICE/Cheat/Release/UR_13";
        public const string UR_12 = "VOICE/Cheat/Release/UR_12";
        public const string UR_11 = "VOICE/Cheat/Release/UR_11";
        public const string UR_10 = "VOICE/Cheat/Release/UR_10";
        public const string UR_9 = "VOICE/Cheat/Release/UR_9";
        public const string UR_8 = "VOICE/Cheat/Release/UR_8";
        public const string UR_7 = "VOICE/Cheat/Release/UR_7";
        public const string UR_6 = "VOICE/Cheat/Release/UR_6";
        public const string UR_5 = "VOICE/Cheat/Release/UR_5";
        public const string UR_4 = "VOICE/Cheat/Release/UR_4";
        public const string UR_3 = "VOICE/Cheat/Release/UR_3";
        public const string UR_2 = "VOICE/Cheat/Release/UR_2";
        public const string UR_1 = "VOICE/Cheat/Release/UR_1";
        /// <summary>
        /// Start1 holds five entries, US_1_5 down to US_1_1, and Start2 below holds ten; the first
        /// number in the name matches the folder digit, for example US_1_3 is
        /// "VOICE/Cheat/Start1/US_1_3".
        /// </summary>
        public const string US_1_5 = "VOICE/Cheat/Start1/US_1_5";
        public const string US_1_4 = "VOICE/Cheat/Start1/US_1_4";
        public const string US_1_3 = "VOICE/Cheat/Start1/US_1_3";
        public const string US_1_2 = "VOICE/Cheat/Start1/US_1_2";
        public const string US_1_1 = "VOICE/Cheat/Start1/US_1_1";
        /// <summary>
        /// Start2 has ten entries, US_2_10 down to US_2_1, in VOICE/Cheat/Start2; the two-number
        /// suffix separates them from the Start1 set even though they share the US prefix.
        /// </summary>
        public const string US_2_10 = "VOICE/Cheat/Start2/US_2_10";
        public const string US_2_9 = "VOICE/Cheat/Start2/US_2_9";
        public const string US_2_8 = "VOICE/Cheat/Start2/US_2_8";
        public const string US_2_7 = "VOICE/Cheat/Start2/US_2_7";
        public const string US_2_6 = "VOICE/Cheat/Start2/US_2_6";
        public const string US_2_5 = "VOICE/Cheat/Start2/US_2_5";
        public const string US_2_4 = "VOICE/Cheat/Start2/US_2_4";
        public const string US_2_3 = "VOICE/Cheat/Start2/US_2_3";
        public const string US_2_2 = "VOICE/Cheat/Start2/US_2_2";
        public const string US_2_1 = "VOICE/Cheat/Start2/US_2_1";
        /// <summary>
        /// The Tutorial group starts here, all under the flat folder VOICE/Tutorial with names
        /// T_&lt;section&gt;_&lt;line&gt;. T_400 has five entries; the following blocks mix single-
        /// and multi-line sections.
        /// </summary>
        public const string T_400_5 = "VOICE/Tutorial/T_400_5";
        public const string T_400_4 = "VOICE/Tutorial/T_400_4";
        public const string T_400_3 = "VOICE/Tutorial/T_400_3";
        public const string T_400_2 = "VOICE/Tutorial/T_400_2";
        public const string T_400_1 = "VOICE/Tutorial/T_400_1";
        public const string T_32_1 = "VOICE/Tutorial/T_32_1";
        public const string T_31_1 = "VOICE/Tutorial/T_31_1";
        public const string T_30_3 = "VOICE/Tutorial/T_30_3";
        public const string T_30_2 = "VOICE/Tutorial/T_30_2";
        public const string T_30_1 = "VOICE/Tutorial/T_30_1";
        public const string T_29_3 = "VOICE/Tutorial/T_29_3";
        public const string T_29_2 = "VOICE/Tutorial/T_29_2";
        public const string T_29_1 = "VOICE/Tutorial/T_29_1";
        /// <summary>
        /// T_28_3 and T_28_2 appear here, but T_28_1 is declared separately near the end of the
        /// Tutorial group; all three still share the folder and naming pattern.
        /// </summary>
        public const string T_28_3 = "VOICE/Tutorial/T_28_3";
        public const string T_28_2 = "VOICE/Tutorial/T_28_2";
        /// <summary>
        /// T_201 has ten entries, 10 down to 1, placed between T_28_2 and T_27_1 where
        /// string-descending order puts "T_201".
        /// </summary>
        public const string T_201_10 = "VOICE/Tutorial/T_201_10";
        public const string T_201_9 = "VOICE/Tutorial/T_201_9";
        public const string T_201_8 = "VOICE/Tutorial/T_201_8";
        public const string T_201_7 = "VOICE/Tutorial/T_201_7";
        public const string T_201_6 = "VOICE/Tutorial/T_201_6";
        public const string T_201_5 = "VOICE/Tutorial/T_201_5";
        public const string T_201_4 = "VOICE/Tutorial/T_201_4";
        public const string T_201_3 = "VOICE/Tutorial/T_201_3";
        public const string T_201_2 = "VOICE/Tutorial/T_201_2";
        public const string T_201_1 = "VOICE/Tutorial/T_201_1";
        public const string T_27_1 = "VOICE/Tutorial/T_27_1";
        public const string T_26_1 = "VOICE/Tutorial/T_26_1";
        public const string T_25_5 = "VOICE/Tutorial/T_25_5";
        public const string T_25_4 = "VOICE/Tutorial/T_25_4";
        public const string T_25_3 = "VOICE/Tutorial/T_25_3";
        public const string T_25_2 = "VOICE/Tutorial/T_25_2";
        public const string T_25_1 = "VOICE/Tutorial/T_25_1";
        public const string T_24_1 = "VOICE/Tutorial/T_24_1";
        public const string T_23_1 = "VOICE/Tutorial/T_23_1";
        public const string T_22_1 = "VOICE/Tutorial/T_22_1";
        public const string T_21_1 = "VOICE/Tutorial/T_21_1";
        public const string T_20_1 = "VOICE/Tutorial/T_20_1";
        public const string T_19_1 = "VOICE/Tutorial/T_19_1";
        public const string T_18_1 = "VOICE/Tutorial/T_18_1";
        public const string T_17_1 = "VOICE/Tutorial/T_17_1";
        public const string T_16_1 = "VOICE/Tutorial/T_16_1";
        public const string T_15_1 = "VOICE/Tutorial/T_15_1";
        public const string T_14_1 = "VOICE/Tutorial/T_14_1";
        public const string T_13_1 = "VOICE/Tutorial/T_13_1";
        public const string T_12_1 = "VOICE/Tutorial/T_12_1";
        public const string T_11_1 = "VOICE/Tutorial/T_11_1";
        /// <summary>
        /// T_100 has seven entries, 7 down to 1, sitting between T_11_1 and T_10_1 in string order.
        /// </summary>
        public const string T_100_7 = "VOICE/Tutorial/T_100_7";
        public const string T_100_6 = "VOICE/Tutorial/T_100_6";
        public const string T_100_5 = "VOICE/Tutorial/T_100_5";
        public const string T_100_4 = "VOICE/Tutorial/T_100_4";
        public const string T_100_3 = "VOICE/Tutorial/T_100_3";
        public const string T_100_2 = "VOICE/Tutorial/T_100_2";
        public const string T_100_1 = "VOICE/Tutorial/T_100_1";
        public const string T_10_1 = "VOICE/Tutorial/T_10_1";
        public const string T_9_1 = "VOICE/Tutorial/T_9_1";
        public const string T_8_1 = "VOICE/Tutorial/T_8_1";
        public const string T_7_1 = "VOICE/Tutorial/T_7_1";
        public const string T_6_1 = "VOICE/Tutorial/T_6_1";
        /// <summary>
        /// T_600 has ten entries, 10 down to 1; like the other hundreds-series tutorial sections,
        /// it is placed by string order, here between T_6_1 and T_5_1.
        /// </summary>
        public const string T_600_10 = "VOICE/Tutorial/T_600_10";
        public const string T_600_9 = "VOICE/Tutorial/T_600_9";
        public const string T_600_8 = "VOICE/Tutorial/T_600_8";
        public const string T_600_7 = "VOICE/Tutorial/T_600_7";
        public const string T_600_6 = "VOICE/Tutorial/T_600_6";
        public const string T_600_5 = "VOICE/Tutorial/T_600_5";
        public const string T_600_4 = "VOICE/Tutorial/T_600_4";
        public const string T_600_3 = "VOICE/Tutorial/T_600_3";
        public const string T_600_2 = "VOICE/Tutorial/T_600_2";
        public const string T_600_1 = "VOICE/Tutorial/T_600_1";
        public const string T_5_1 = "VOICE/Tutorial/T_5_1";
        /// <summary>
        /// T_500 has five entries, 5 down to 1, between T_5_1 and T_4_1.
        /// </summary>
        public const string T_500_5 = "VOICE/Tutorial/T_500_5";
        public const string T_500_4 = "VOICE/Tutorial/T_500_4";
        public const string T_500_3 = "VOICE/Tutorial/T_500_3";
        public const string T_500_2 = "VOICE/Tutorial/T_500_2";
        public const string T_500_1 = "VOICE/Tutorial/T_500_1";
        public const string T_4_1 = "VOICE/Tutorial/T_4_1";
        public const string T_3_1 = "VOICE/Tutorial/T_3_1";
        public const string T_2_1 = "VOICE/Tutorial/T_2_1";
        public const string T_1_1 = "VOICE/Tutorial/T_1_1";
        /// <summary>
        /// T_28_1 is declared here after T_1_1, away from T_28_2 and T_28_3; position has no
        /// effect, and its value is "VOICE/Tutorial/T_28_1".
        /// </summary>
        public const string T_28_1 = "VOICE/Tutorial/T_28_1";
        /// <summary>
        /// The Stage1 group starts here, all in the flat folder VOICE/Stage1 with names
        /// S1_&lt;section&gt;_&lt;line&gt;. S1_100 has six entries; the section numbers run down
        /// through the 70s to 1, with several three-digit series interleaved.
        /// </summary>
        public const string S1_100_6 = "VOICE/Stage1/S1_100_6";
        public const string S1_100_5 = "VOICE/Stage1/S1_100_5";
        public const string S1_100_4 = "VOICE/Stage1/S1_100_4";
        public const string S1_100_3 = "VOICE/Stage1/S1_100_3";
        public const string S1_100_2 = "VOICE/Stage1/S1_100_2";
        public const string S1_100_1 = "VOICE/Stage1/S1_100_1";
        public const string S1_10_1 = "VOICE/Stage1/S1_10_1";
        public const string S1_9_1 = "VOICE/Stage1/S1_9_1";
        public const string S1_8_1 = "VOICE/Stage1/S1_8_1";
        public const string S1_7_1 = "VOICE/Stage1/S1_7_1";
        public const string S1_78_1 = "VOICE/Stage1/S1_78_1";
        public const string S1_77_1 = "VOICE/Stage1/S1_77_1";
        public const string S1_76_1 = "VOICE/Stage1/S1_76_1";
        public const string S1_75_1 = "VOICE/Stage1/S1_75_1";
        public const string S1_74_1 = "VOICE/Stage1/S1_74_1";
        public const string S1_73_1 = "VOICE/Stage1/S1_73_1";
        /// <summary>
        /// S1_603 has twenty entries listed 9 down to 2, then 20 down to 10, then 1: descending
        /// string order, unlike S2_603, which is listed in numeric order. Either way, each constant
        /// carries its own fixed value.
        /// </summary>
        public const string S1_603_9 = "VOICE/Stage1/S1_603_9";
        public const string S1_603_8 = "VOICE/Stage1/S1_603_8";
        public const string S1_603_7 = "VOICE/Stage1/S1_603_7";
        public const string S1_603_6 = "VOICE/Stage1/S1_603_6";
        public const string S1_603_5 = "VOICE/Stage1/S1_603_5";
        public const string S1_603_4 = "VOICE/Stage1/S1_603_4";
        public const string S1_603_3 = "VOICE/Stage1/S1_603_3";
        public const string S1_603_2 = "VOICE/Stage1/S1_603_2";
        public const string S1_603_20 = "VOICE/Stage1/S1_603_20";
        public const string S1_603_19 = "VOICE/Stage1/S1_603_19";
        public const string S1_603_18 = "VOICE/Stage1/S1_603_18";
        public const string S1_603_17 = "VOICE/Stage1/S1_603_17";
        public const string S1_603_16 = "VOICE/Stage1/S1_603_16";
        public const string S1_603_15 = "VOICE/Stage1/S1_603_15";
        public const string S1_603_14 = "VOICE/Stage1/S1_603_14";
        public const string S1_603_13 = "VOICE/Stage1/S1_603_13";
        public const string S1_603_12 = "VOICE/Stage1/S1_603_12";
        public const string S1_603_11 = "VOICE/Stage1/S1_603_11";
        public const string S1_603_10 = "VOICE/Stage1/S1_603_10";
        /// <summary>
        /// S1_603_1 is the last of the S1_603 run; together the twenty entries cover 1 to 20 with
        /// no number skipped.
        /// </summary>
        public const string S1_603_1 = "VOICE/Stage1/S1_603_1";
        public const string S1_72_6 = "VOICE/Stage1/S1_72_6";
        public const string S1_72_5 = "VOICE/Stage1/S1_72_5";
        public const string S1_72_4 = "VOICE/Stage1/S1_72_4";
        public const string S1_72_3 = "VOICE/Stage1/S1_72_3";
        public const string S1_72_2 = "VOICE/Stage1/S1_72_2";
        public const string S1_72_1 = "VOICE/Stage1/S1_72_1";
        public const string S1_69_1 = "VOICE/Stage1/S1_69_1";
        public const string S1_602_6 = "VOICE/Stage1/S1_602_6";
        public const string S1_602_5 = "VOICE/Stage1/S1_602_5";
        public const string S1_602_4 = "VOICE/Stage1/S1_602_4";
        public const string S1_602_3 = "VOICE/Stage1/S1_602_3";
        public const string S1_602_2 = "VOICE/Stage1/S1_602_2";
        public const string S1_602_1 = "VOICE/Stage1/S1_602_1";
        /// <summary>
        /// S1_601 has ten entries, 10 down to 1, and S1_602 above has six; S1_603 with its twenty
        /// is the largest of these three.
        /// </summary>
        public const string S1_601_10 = "VOICE/Stage1/S1_601_10";
        public const string S1_601_9 = "VOICE/Stage1/S1_601_9";
        public const string S1_601_8 = "VOICE/Stage1/S1_601_8";
        public const string S1_601_7 = "VOICE/Stage1/S1_601_7";
        public const string S1_601_6 = "VOICE/Stage1/S1_601_6";
        public const string S1_601_5 = "VOICE/Stage1/S1_601_5";
        public const string S1_601_4 = "VOICE/Stage1/S1_601_4";
        public const string S1_601_3 = "VOICE/Stage1/S1_601_3";
        public const string S1_601_2 = "VOICE/Stage1/S1_601_2";
        public const string S1_601_1 = "VOICE/Stage1/S1_601_1";
        public const string S1_68_1 = "VOICE/Stage1/S1_68_1";
        public const string S1_66_1 = "VOICE/Stage1/S1_66_1";
        public const string S1_65_1 = "VOICE/Stage1/S1_65_1";
        public const string S1_64_1 = "VOICE/Stage1/S1_64_1";
        public const string S1_63_1 = "VOICE/Stage1/S1_63_1";
        public const string S1_62_1 = "VOICE/Stage1/S1_62_1";
        public const string S1_61_1 = "VOICE/Stage1/S1_61_1";
        public const string S1_60_1 = "VOICE/Stage1/S1_60_1";
        public const string S1_6_1 = "VOICE/Stage1/S1_6_1";
        public const string S1_5_1 = "VOICE/Stage1/S1_5_1";
        public const string S1_59_1 = "VOICE/Stage1/S1_59_1";
        public const string S1_58_1 = "VOICE/Stage1/S1_58_1";
        public const string S1_57_1 = "VOICE/Stage1/S1_57_1";
        public const string S1_56_1 = "VOICE/Stage1/S1_56_1";
        public const string S1_55_1 = "VOICE/Stage1/S1_55_1";
        public const string S1_54_1 = "VOICE/Stage1/S1_54_1";
        public const string S1_53_1 = "VOICE/Stage1/S1_53_1";
        public const string S1_52_1 = "VOICE/Stage1/S1_52_1";
        public const string S1_51_1 = "VOICE/Stage1/S1_51_1";
        /// <summary>
        /// S1_500 has five entries, 5 down to 1, between S1_51_1 and S1_50_2, the same string-order
        /// placement that S2_500 follows.
        /// </summary>
        public const string S1_500_5 = "VOICE/Stage1/S1_500_5";
        public const string S1_500_4 = "VOICE/Stage1/S1_500_4";
        public const string S1_500_3 = "VOICE/Stage1/S1_500_3";
        public const string S1_500_2 = "VOICE/Stage1/S1_500_2";
        public const string S1_500_1 = "VOICE/Stage1/S1_500_1";
        public const string S1_50_2 = "VOICE/Stage1/S1_50_2";
        public const string S1_50_1 = "VOICE/Stage1/S1_50_1";
        public const string S1_49_1 = "VOICE/Stage1/S1_49_1";
        public const string S1_48_1 = "VOICE/Stage1/S1_48_1";
        public const string S1_47_5 = "VOICE/Stage1/S1_47_5";
        public const string S1_47_4 = "VOICE/Stage1/S1_47_4";
        public const string S1_47_3 = "VOICE/Stage1/S1_47_3";
        public const string S1_47_2 = "VOICE/Stage1/S1_47_2";
        public const string S1_47_1 = "VOICE/Stage1/S1_47_1";
        public const string S1_46_5 = "VOICE/Stage1/S1_46_5";
        public const string S1_46_4 = "VOICE/Stage1/S1_46_4";
        public const string S1_46_3 = "VOICE/Stage1/S1_46_3";
        public const string S1_46_2 = "VOICE/Stage1/S1_46_2";
        public const string S1_46_1 = "VOICE/Stage1/S1_46_1";
        public const string S1_45_6 = "VOICE/Stage1/S1_45_6";
        public const string S1_45_5 = "VOICE/Stage1/S1_45_5";
        public const string S1_45_4 = "VOICE/Stage1/S1_45_4";
        public const string S1_45_3 = "VOICE/Stage1/S1_45_3";
        public const string S1_45_2 = "VOICE/Stage1/S1_45_2";
        public const string S1_45_1 = "VOICE/Stage1/S1_45_1";
        public const string S1_44_1 = "VOICE/Stage1/S1_44_1";
        public const string S1_43_6 = "VOICE/Stage1/S1_43_6";
        public const string S1_43_5 = "VOICE/Stage1/S1_43_5";
        public const string S1_43_4 = "VOICE/Stage1/S1_43_4";
        public const string S1_43_3 = "VOICE/Stage1/S1_43_3";
        public const string S1_43_2 = "VOICE/Stage1/S1_43_2";
        public const string S1_43_1 = "VOICE/Stage1/S1_43_1";
        public const string S1_42_1 = "VOICE/Stage1/S1_42_1";
        /// <summary>
        /// S1_41 has ten entries, 10 down to 1, the largest two-digit Stage1 section.
        /// </summary>
        public const string S1_41_10 = "VOICE/Stage1/S1_41_10";
        public const string S1_41_9 = "VOICE/Stage1/S1_41_9";
        public const string S1_41_8 = "VOICE/Stage1/S1_41_8";
        public const string S1_41_7 = "VOICE/Stage1/S1_41_7";
        public const string S1_41_6 = "VOICE/Stage1/S1_41_6";
        public const string S1_41_5 = "VOICE/Stage1/S1_41_5";
        public const string S1_41_4 = "VOICE/Stage1/S1_41_4";
        public const string S1_41_3 = "VOICE/Stage1/S1_41_3";
        public const string S1_41_2 = "VOICE/Stage1/S1_41_2";
        public const string S1_41_1 = "VOICE/Stage1/S1_41_1";
        /// <summary>
        /// S1_400 has five entries between S1_41_1 and S1_4_1; S1_4_1 then sits before S1_40_1, so
        /// here "S1_4_" is placed ahead of "S1_40", the reverse of the Stage2 layout.
        /// </summary>
        public const string S1_400_5 = "VOICE/Stage1/S1_400_5";
        public const string S1_400_4 = "VOICE/Stage1/S1_400_4";
        public const string S1_400_3 = "VOICE/Stage1/S1_400_3";
        public const string S1_400_2 = "VOICE/Stage1/S1_400_2";
        public const string S1_400_1 = "VOICE/Stage1/S1_400_1";
        public const string S1_4_1 = "VOICE/Stage1/S1_4_1";
        public const string S1_40_1 = "VOICE/Stage1/S1_40_1";
        public const string S1_39_1 = "VOICE/Stage1/S1_39_1";
        public const string S1_38_1 = "VOICE/Stage1/S1_38_1";
        public const string S1_37_1 = "VOICE/Stage1/S1_37_1";
        public const string S1_36_4 = "VOICE/Stage1/S1_36_4";
        public const string S1_36_3 = "VOICE/Stage1/S1_36_3";
        public const string S1_36_2 = "VOICE/Stage1/S1_36_2";
        public const string S1_36_1 = "VOICE/Stage1/S1_36_1";
        public const string S1_35_3 = "VOICE/Stage1/S1_35_3";
        public const string S1_35_2 = "VOICE/Stage1/S1_35_2";
        public const string S1_35_1 = "VOICE/Stage1/S1_35_1";
        public const string S1_34_1 = "VOICE/Stage1/S1_34_1";
        public const string S1_33_1 = "VOICE/Stage1/S1_33_1";
        public const string S1_32_2 = "VOICE/Stage1/S1_32_2";
        public const string S1_32_1 = "VOICE/Stage1/S1_32_1";
        public const string S1_31_3 = "VOICE/Stage1/S1_31_3";
        public const string S1_31_2 = "VOICE/Stage1/S1_31_2";
        public const string S1_31_1 = "VOICE/Stage1/S1_31_1";
        public const string S1_30_2 = "VOICE/Stage1/S1_30_2";
        public const string S1_30_1 = "VOICE/Stage1/S1_30_1";
        /// <summary>
        /// S1_301 has six entries, 6 down to 1, between S1_30_1 and S1_3_1.
        /// </summary>
        public const string S1_301_6 = "VOICE/Stage1/S1_301_6";
        public const string S1_301_5 = "VOICE/Stage1/S1_301_5";
        public const string S1_301_4 = "VOICE/Stage1/S1_301_4";
        public const string S1_301_3 = "VOICE/Stage1/S1_301_3";
        public const string S1_301_2 = "VOICE/Stage1/S1_301_2";
        public const string S1_301_1 = "VOICE/Stage1/S1_301_1";
        public const string S1_3_1 = "VOICE/Stage1/S1_3_1";
        public const string S1_29_1 = "VOICE/Stage1/S1_29_1";
        public const string S1_28_3 = "VOICE/Stage1/S1_28_3";
        public const string S1_28_2 = "VOICE/Stage1/S1_28_2";
        public const string S1_28_1 = "VOICE/Stage1/S1_28_1";
        public const string S1_27_3 = "VOICE/Stage1/S1_27_3";
        public const string S1_27_2 = "VOICE/Stage1/S1_27_2";
        public const string S1_27_1 = "VOICE/Stage1/S1_27_1";
        /// <summary>
        /// S1_26 and S1_25 each have ten entries, 10 down to 1.
        /// </summary>
        public const string S1_26_10 = "VOICE/Stage1/S1_26_10";
        public const string S1_26_9 = "VOICE/Stage1/S1_26_9";
        public const string S1_26_8 = "VOICE/Stage1/S1_26_8";
        public const string S1_26_7 = "VOICE/Stage1/S1_26_7";
        public const string S1_26_6 = "VOICE/Stage1/S1_26_6";
        public const string S1_26_5 = "VOICE/Stage1/S1_26_5";
        public const string S1_26_4 = "VOICE/Stage1/S1_26_4";
        public const string S1_26_3 = "VOICE/Stage1/S1_26_3";
        public const string S1_26_2 = "VOICE/Stage1/S1_26_2";
        public const string S1_26_1 = "VOICE/Stage1/S1_26_1";
        /// <summary>
        /// S1_25 uses the same ten-line layout as S1_26; the two sections differ only in the
        /// section number within name and path.
        /// </summary>
        public const string S1_25_10 = "VOICE/Stage1/S1_25_10";
        public const string S1_25_9 = "VOICE/Stage1/S1_25_9";
        public const string S1_25_8 = "VOICE/Stage1/S1_25_8";
        public const string S1_25_7 = "VOICE/Stage1/S1_25_7";
        public const string S1_25_6 = "VOICE/Stage1/S1_25_6";
        public const string S1_25_5 = "VOICE/Stage1/S1_25_5";
        public const string S1_25_4 = "VOICE/Stage1/S1_25_4";
        public const string S1_25_3 = "VOICE/Stage1/S1_25_3";
        public const string S1_25_2 = "VOICE/Stage1/S1_25_2";
        public const string S1_25_1 = "VOICE/Stage1/S1_25_1";
        public const string S1_24_1 = "VOICE/Stage1/S1_24_1";
        public const string S1_23_2 = "VOICE/Stage1/S1_23_2";
        /// <summary>
        /// S1_23_1_NO is its own path, "VOICE/Stage1/S1_23_1_NO", separate from S1_23_1 on the next
        /// line; the two differ only by the "_NO" tail, so each must be referenced by its own
        /// constant.
        /// </summary>
        public const string S1_23_1_NO = "VOICE/Stage1/S1_23_1_NO";
        public const string S1_23_1 = "VOICE/Stage1/S1_23_1";
        public const string S1_22_1 = "VOICE/Stage1/S1_22_1";
        public const string S1_21_1 = "VOICE/Stage1/S1_21_1";
        public const string S1_20_1 = "VOICE/Stage1/S1_20_1";
        /// <summary>
        /// S1_203 has six entries, S1_202 five and S1_201 six, all in the flat Stage1 folder.
        /// </summary>
        public const string S1_203_6 = "VOICE/Stage1/S1_203_6";
        public const string S1_203_5 = "VOICE/Stage1/S1_203_5";
        public const string S1_203_4 = "VOICE/Stage1/S1_203_4";
        public const string S1_203_3 = "VOICE/Stage1/S1_203_3";
        public const string S1_203_2 = "VOICE/Stage1/S1_203_2";
        public const string S1_203_1 = "VOICE/Stage1/S1_203_1";
        public const string S1_202_5 = "VOICE/Stage1/S1_202_5";
        public const string S1_202_4 = "VOICE/Stage1/S1_202_4";
        public const string S1_202_3 = "VOICE/Stage1/S1_202_3";
        public const string S1_202_2 = "VOICE/Stage1/S1_202_2";
        public const string S1_202_1 = "VOICE/Stage1/S1_202_1";
        public const string S1_201_6 = "VOICE/Stage1/S1_201_6";
        public const string S1_201_5 = "VOICE/Stage1/S1_201_5";
        public const string S1_201_4 = "VOICE/Stage1/S1_201_4";
        public const string S1_201_3 = "VOICE/Stage1/S1_201_3";
        public const string S1_201_2 = "VOICE/Stage1/S1_201_2";
        public const string S1_201_1 = "VOICE/Stage1/S1_201_1";
        public const string S1_2_1 = "VOICE/Stage1/S1_2_1";
        public const string S1_19_1 = "VOICE/Stage1/S1_19_1";
        public const string S1_18_1 = "VOICE/Stage1/S1_18_1";
        public const string S1_17_1 = "VOICE/Stage1/S1_17_1";
        public const string S1_16_1 = "VOICE/Stage1/S1_16_1";
        public const string S1_15_1 = "VOICE/Stage1/S1_15_1";
        public const string S1_14_1 = "VOICE/Stage1/S1_14_1";
        public const string S1_13_1 = "VOICE/Stage1/S1_13_1";
        public const string S1_12_1 = "VOICE/Stage1/S1_12_1";
        public const string S1_11_1 = "VOICE/Stage1/S1_11_1";
        /// <summary>
        /// S1_1_1 closes the Stage1 group, after single-line sections 19 down to 11.
        /// </summary>
        public const string S1_1_1 = "VOICE/Stage1/S1_1_1";
        /// <summary>
        /// HardNeutral has fifty-eight entries, HN_1 to HN_58, under VOICE/HardNeutral. From here
        /// on, groups are declared in ascending string order: HN_10 to HN_19 come before HN_2,
        /// because "HN_1" followed by a digit sorts by that digit before "HN_2" is reached.
        /// </summary>
        public const string HN_10 = "VOICE/HardNeutral/HN_10";
        public const string HN_11 = "VOICE/HardNeutral/HN_11";
        public const string HN_12 = "VOICE/HardNeutral/HN_12";
        public const string HN_13 = "VOICE/HardNeutral/HN_13";
        public const string HN_14 = "VOICE/HardNeutral/HN_14";
        public const string HN_15 = "VOICE/HardNeutral/HN_15";
        public const string HN_16 = "VOICE/HardNeutral/HN_16";
        public const string HN_17 = "VOICE/HardNeutral/HN_17";
        public const string HN_18 = "VOICE/HardNeutral/HN_18";
        public const string HN_19 = "VOICE/HardNeutral/HN_19";
        /// <summary>
        /// HN_2 follows HN_19 in ascending string order, and HN_20 to HN_29 follow it; the same
        /// pattern repeats for 3, 4 and 5.
        /// </summary>
        public const string HN_2 = "VOICE/HardNeutral/HN_2";
        public const string HN_20 = "VOICE/HardNeutral/HN_20";
        public const string HN_21 = "VOICE/HardNeutral/HN_21";
        public const string HN_22 = "VOICE/HardNeutral/HN_22";
        public const string HN_23 = "VOICE/HardNeutral/HN_23";
        public const string HN_24 = "VOICE/HardNeutral/HN_24";
        public const string HN_25 = "VOICE/HardNeutral/HN_25";
        public const string HN_26 = "VOICE/HardNeutral/HN_26";
        public const string HN_27 = "VOICE/HardNeutral/HN_27";
        public const string HN_28 = "VOICE/HardNeutral/HN_28";
        public const string HN_29 = "VOICE/HardNeutral/HN_29";
        public const string HN_3 = "VOICE/HardNeutral/HN_3";
        public const string HN_30 = "VOICE/HardNeutral/HN_30";
        public const string HN_31 = "VOICE/HardNeutral/HN_31";
        public const string HN_32 = "VOICE/HardNeutral/HN_32";
        public const string HN_33 = "VOICE/HardNeutral/HN_33";
        public const string HN_34 = "VOICE/HardNeutral/HN_34";
        public const string HN_35 = "VOICE/HardNeutral/HN_35";
        public const string HN_36 = "VOICE/HardNeutral/HN_36";
        public const string HN_37 = "VOICE/HardNeutral/HN_37";
        public const string HN_38 = "VOICE/HardNeutral/HN_38";
        public const string HN_39 = "VOICE/HardNeutral/HN_39";
        public const string HN_4 = "VOICE/HardNeutral/HN_4";
        public const string HN_40 = "VOICE/HardNeutral/HN_40";
        public const string HN_41 = "VOICE/HardNeutral/HN_41";
        public const string HN_42 = "VOICE/HardNeutral/HN_42";
        public const string HN_43 = "VOICE/HardNeutral/HN_43";
        public const string HN_44 = "VOICE/HardNeutral/HN_44";
        public const string HN_45 = "VOICE/HardNeutral/HN_45";
        public const string HN_46 = "VOICE/HardNeutral/HN_46";
        public const string HN_47 = "VOICE/HardNeutral/HN_47";
        public const string HN_48 = "VOICE/HardNeutral/HN_48";
        public const string HN_49 = "VOICE/HardNeutral/HN_49";
        public const string HN_5 = "VOICE/HardNeutral/HN_5";
        public const string HN_50 = "VOICE/HardNeutral/HN_50";
        public const string HN_51 = "VOICE/HardNeutral/HN_51";
        public const string HN_52 = "VOICE/HardNeutral/HN_52";
        public const string HN_53 = "VOICE/HardNeutral/HN_53";
        public const string HN_54 = "VOICE/HardNeutral/HN_54";
        public const string HN_55 = "VOICE/HardNeutral/HN_55";
        public const string HN_56 = "VOICE/HardNeutral/HN_56";
        public const string HN_57 = "VOICE/HardNeutral/HN_57";
        public const string HN_58 = "VOICE/HardNeutral/HN_58";
        public const string HN_6 = "VOICE/HardNeutral/HN_6";
        public const string HN_7 = "VOICE/HardNeutral/HN_7";
        public const string HN_8 = "VOICE/HardNeutral/HN_8";
        public const string HN_9 = "VOICE/HardNeutral/HN_9";
        /// <summary>
        /// HN_1 is declared last in the group, after HN_9, outside the string order used for the
        /// rest. Its value is "VOICE/HardNeutral/HN_1".
        /// </summary>
        public const string HN_1 = "VOICE/HardNeutral/HN_1";
        /// <summary>
        /// The Hard group lives in VOICE/Hard with names H_&lt;section&gt;_&lt;line&gt;. H_500
        /// lists its five entries in ascending order, 1 to 5, unlike the descending blocks used in
        /// Stage1 and Stage2.
        /// </summary>
        public const string H_500_1 = "VOICE/Hard/H_500_1";
        public const string H_500_2 = "VOICE/Hard/H_500_2";
        public const string H_500_3 = "VOICE/Hard/H_500_3";
        public const string H_500_4 = "VOICE/Hard/H_500_4";
        public const string H_500_5 = "VOICE/Hard/H_500_5";
        /// <summary>
        /// Hard has four sections H_301 to H_304, each with exactly three lines, in ascending
        /// order.
        /// </summary>
        public const string H_301_1 = "VOICE/Hard/H_301_1";
        public const string H_301_2 = "VOICE/Hard/H_301_2";
        public const string H_301_3 = "VOICE/Hard/H_301_3";
        public const string H_302_1 = "VOICE/Hard/H_302_1";
        public const string H_302_2 = "VOICE/Hard/H_302_2";
        public const string H_302_3 = "VOICE/Hard/H_302_3";
        public const string H_303_1 = "VOICE/Hard/H_303_1";
        public const string H_303_2 = "VOICE/Hard/H_303_2";
        public const string H_303_3 = "VOICE/Hard/H_303_3";
        public const string H_304_1 = "VOICE/Hard/H_304_1";
        public const string H_304_2 = "VOICE/Hard/H_304_2";
        public const string H_304_3 = "VOICE/Hard/H_304_3";
        /// <summary>
        /// H_400 has five entries, 1 to 5. After it, the single-line and multi-line sections follow
        /// in ascending string order of their section number.
        /// </summary>
        public const string H_400_1 = "VOICE/Hard/H_400_1";
        public const string H_400_2 = "VOICE/Hard/H_400_2";
        public const string H_400_3 = "VOICE/Hard/H_400_3";
        public const string H_400_4 = "VOICE/Hard/H_400_4";
        public const string H_400_5 = "VOICE/Hard/H_400_5";
        /// <summary>
        /// From H_10_1 onward, ordering is by string: H_10_1, then H_100_1, then H_12_1. "H_10_"
        /// sorts before "H_100" because '_' is less than '0' in ordinal comparison.
        /// </summary>
        public const string H_10_1 = "VOICE/Hard/H_10_1";
        public const string H_100_1 = "VOICE/Hard/H_100_1";
        public const string H_12_1 = "VOICE/Hard/H_12_1";
        public const string H_14_1 = "VOICE/Hard/H_14_1";
        public const string H_15_1 = "VOICE/Hard/H_15_1";
        public const string H_17_1 = "VOICE/Hard/H_17_1";
        public const string H_18_1 = "VOICE/Hard/H_18_1";
        public const string H_19_1 = "VOICE/Hard/H_19_1";
        /// <summary>
        /// H_2_1 comes after H_19_1 and before H_20_1 in string order. Hard section numbers skip
        /// values such as 4, 5, 11, 13 and 16; those have no constant here.
        /// </summary>
        public const string H_2_1 = "VOICE/Hard/H_2_1";
        public const string H_20_1 = "VOICE/Hard/H_20_1";
        public const string H_21_1 = "VOICE/Hard/H_21_1";
        public const string H_21_2 = "VOICE/Hard/H_21_2";
        public const string H_21_3 = "VOICE/Hard/H_21_3";
        public const string H_21_4 = "VOICE/Hard/H_21_4";
        public const string H_21_5 = "VOICE/Hard/H_21_5";
        public const string H_21_6 = "VOICE/Hard/H_21_6";
        public const string H_22_1 = "VOICE/Hard/H_22_1";
        public const string H_24_1 = "VOICE/Hard/H_24_1";
        public const string H_24_2 = "VOICE/Hard/H_24_2";
        public const string H_24_3 = "VOICE/Hard/H_24_3";
        public const string H_25_1 = "VOICE/Hard/H_25_1";
        public const string H_26_1 = "VOICE/Hard/H_26_1";
        public const string H_27_1 = "VOICE/Hard/H_27_1";
        public const string H_3_1 = "VOICE/Hard/H_3_1";
        public const string H_33_1 = "VOICE/Hard/H_33_1";
        public const string H_34_1 = "VOICE/Hard/H_34_1";
        public const string H_35_1 = "VOICE/Hard/H_35_1";
        public const string H_36_1 = "VOICE/Hard/H_36_1";
        public const string H_37_1 = "VOICE/Hard/H_37_1";
        public const string H_39_1 = "VOICE/Hard/H_39_1";
        public const string H_41_1 = "VOICE/Hard/H_41_1";
        public const string H_42_1 = "VOICE/Hard/H_42_1";
        public const string H_45_1 = "VOICE/Hard/H_45_1";
        public const string H_45_2 = "VOICE/Hard/H_45_2";
        public const string H_45_3 = "VOICE/Hard/H_45_3";
        public const string H_45_4 = "VOICE/Hard/H_45_4";
        public const string H_45_5 = "VOICE/Hard/H_45_5";
        public const string H_45_6 = "VOICE/Hard/H_45_6";
        public const string H_46_1 = "VOICE/Hard/H_46_1";
        public const string H_47_1 = "VOICE/Hard/H_47_1";
        public const string H_48_1 = "VOICE/Hard/H_48_1";
        public const string H_48_2 = "VOICE/Hard/H_48_2";
        public const string H_48_3 = "VOICE/Hard/H_48_3";
        public const string H_48_4 = "VOICE/Hard/H_48_4";
        public const string H_48_5 = "VOICE/Hard/H_48_5";
        public const string H_48_6 = "VOICE/Hard/H_48_6";
        public const string H_49_1 = "VOICE/Hard/H_49_1";
        public const string H_49_2 = "VOICE/Hard/H_49_2";
        public const string H_49_3 = "VOICE/Hard/H_49_3";
        public const string H_49_4 = "VOICE/Hard/H_49_4";
        public const string H_49_5 = "VOICE/Hard/H_49_5";
        public const string H_49_6 = "VOICE/Hard/H_49_6";
        public const string H_50_1 = "VOICE/Hard/H_50_1";
        public const string H_51_1 = "VOICE/Hard/H_51_1";
        public const string H_52_1 = "VOICE/Hard/H_52_1";
        public const string H_53_1 = "VOICE/Hard/H_53_1";
        public const string H_53_2 = "VOICE/Hard/H_53_2";
        public const string H_53_3 = "VOICE/Hard/H_53_3";
        public const string H_53_4 = "VOICE/Hard/H_53_4";
        public const string H_53_5 = "VOICE/Hard/H_53_5";
        public const string H_53_6 = "VOICE/Hard/H_53_6";
        public const string H_54_1 = "VOICE/Hard/H_54_1";
        public const string H_55_1 = "VOICE/Hard/H_55_1";
        public const string H_56_1 = "VOICE/Hard/H_56_1";
        public const string H_57_1 = "VOICE/Hard/H_57_1";
        public const string H_58_1 = "VOICE/Hard/H_58_1";
        public const string H_59_1 = "VOICE/Hard/H_59_1";
        public const string H_6_1 = "VOICE/Hard/H_6_1";
        public const string H_62_1 = "VOICE/Hard/H_62_1";
        public const string H_63_1 = "VOICE/Hard/H_63_1";
        public const string H_64_1 = "VOICE/Hard/H_64_1";
        public const string H_65_1 = "VOICE/Hard/H_65_1";
        public const string H_66_1 = "VOICE/Hard/H_66_1";
        public const string H_67_1 = "VOICE/Hard/H_67_1";
        public const string H_68_1 = "VOICE/Hard/H_68_1";
        public const string H_69_1 = "VOICE/Hard/H_69_1";
        public const string H_7_1 = "VOICE/Hard/H_7_1";
        public const string H_70_1 = "VOICE/Hard/H_70_1";
        public const string H_71_1 = "VOICE/Hard/H_71_1";
        public const string H_72_1 = "VOICE/Hard/H_72_1";
        public const string H_73_1 = "VOICE/Hard/H_73_1";
        public const string H_75_1 = "VOICE/Hard/H_75_1";
        public const string H_76_1 = "VOICE/Hard/H_76_1";
        public const string H_77_1 = "VOICE/Hard/H_77_1";
        public const string H_78_1 = "VOICE/Hard/H_78_1";
        public const string H_79_1 = "VOICE/Hard/H_79_1";
        public const string H_8_1 = "VOICE/Hard/H_8_1";
        public const string H_80_1 = "VOICE/Hard/H_80_1";
        public const string H_81_1 = "VOICE/Hard/H_81_1";
        public const string H_9_1 = "VOICE/Hard/H_9_1";
        /// <summary>
        /// Neutral is the largest group: N_1 to N_293 under VOICE/Neutral, declared in ascending
        /// string order with N_1 moved to the end. N_10 is first because "N_10" is a prefix of
        /// "N_100" and sorts ahead of it.
        /// </summary>
        public const string N_10 = "VOICE/Neutral/N_10";
        /// <summary>
        /// N_100 to N_109 follow N_10 here because their shared prefix "N_10" sorts before "N_11";
        /// each hundreds-range block is spread across its tens in this way.
        /// </summary>
        public const string N_100 = "VOICE/Neutral/N_100";
        public const string N_101 = "VOICE/Neutral/N_101";
        public const string N_102 = "VOICE/Neutral/N_102";
        public const string N_103 = "VOICE/Neutral/N_103";
        public const string N_104 = "VOICE/Neutral/N_104";
        public const string N_105 = "VOICE/Neutral/N_105";
        public const string N_106 = "VOICE/Neutral/N_106";
        public const string N_107 = "VOICE/Neutral/N_107";
        public const string N_108 = "VOICE/Neutral/N_108";
        public const string N_109 = "VOICE/Neutral/N_109";
        public const string N_11 = "VOICE/Neutral/N_11";
        public const string N_110 = "VOICE/Neutral/N_110";
        public const string N_111 = "VOICE/Neutral/N_111";
        public const string N_112 = "VOICE/Neutral/N_112";
        public const string N_113 = "VOICE/Neutral/N_113";
        public const string N_114 = "VOICE/Neutral/N_114";
        public const string N_115 = "VOICE/Neutral/N_115";
        public const string N_116 = "VOICE/Neutral/N_116";
        public const string N_117 = "VOICE/Neutral/N_117";
        public const string N_118 = "VOICE/Neutral/N_118";
        public const string N_119 = "VOICE/Neutral/N_119";
        public const string N_12 = "VOICE/Neutral/N_12";
        public const string N_120 = "VOICE/Neutral/N_120";
        public const string N_121 = "VOICE/Neutral/N_121";
        public const string N_122 = "VOICE/Neutral/N_122";
        public const string N_123 = "VOICE/Neutral/N_123";
        public const string N_124 = "VOICE/Neutral/N_124";
        public const string N_125 = "VOICE/Neutral/N_125";
        public const string N_126 = "VOICE/Neutral/N_126";
        public const string N_127 = "VOICE/Neutral/N_127";
        public const string N_128 = "VOICE/Neutral/N_128";
        public const string N_129 = "VOICE/Neutral/N_129";
        public const string N_13 = "VOICE/Neutral/N_13";
        public const string N_130 = "VOICE/Neutral/N_130";
        public const string N_131 = "VOICE/Neutral/N_131";
        public const string N_132 = "VOICE/Neutral/N_132";
        public const string N_133 = "VOICE/Neutral/N_133";
        public const string N_134 = "VOICE/Neutral/N_134";
        public const string N_135 = "VOICE/Neutral/N_135";
        public const string N_136 = "VOICE/Neutral/N_136";
        public const string N_137 = "VOICE/Neutral/N_137";
        public const string N_138 = "VOICE/Neutral/N_138";
        public const string N_139 = "VOICE/Neutral/N_139";
        public const string N_14 = "VOICE/Neutral/N_14";
        public const string N_140 = "VOICE/Neutral/N_140";
        public const string N_141 = "VOICE/Neutral/N_141";
        public const string N_142 = "VOICE/Neutral/N_142";
        public const string N_143 = "VOICE/Neutral/N_143";
        public const string N_144 = "VOICE/Neutral/N_144";
        public const string N_145 = "VOICE/Neutral/N_145";
        public const string N_146 = "VOICE/Neutral/N_146";
        public const string N_147 = "VOICE/Neutral/N_147";
        public const string N_148 = "VOICE/Neutral/N_148";
        public const string N_149 = "VOICE/Neutral/N_149";
        public const string N_15 = "VOICE/Neutral/N_15";
        public const string N_150 = "VOICE/Neutral/N_150";
        public const string N_151 = "VOICE/Neutral/N_151";
        public const string N_152 = "VOICE/Neutral/N_152";
        public const string N_153 = "VOICE/Neutral/N_153";
        public const string N_154 = "VOICE/Neutral/N_154";
        public const string N_155 = "VOICE/Neutral/N_155";
        public const string N_156 = "VOICE/Neutral/N_156";
        public const string N_157 = "VOICE/Neutral/N_157";
        public const string N_158 = "VOICE/Neutral/N_158";
        public const string N_159 = "VOICE/Neutral/N_159";
        public const string N_16 = "VOICE/Neutral/N_16";
        public const string N_160 = "VOICE/Neutral/N_160";
        public const string N_161 = "VOICE/Neutral/N_161";
        public const string N_162 = "VOICE/Neutral/N_162";
        public const string N_163 = "VOICE/Neutral/N_163";
        public const string N_164 = "VOICE/Neutral/N_164";
        public const string N_165 = "VOICE/Neutral/N_165";
        public const string N_166 = "VOICE/Neutral/N_166";
        public const string N_167 = "VOICE/Neutral/N_167";
        public const string N_168 = "VOICE/Neutral/N_168";
        public const string N_169 = "VOICE/Neutral/N_169";
        public const string N_17 = "VOICE/Neutral/N_17";
        public const string N_170 = "VOICE/Neutral/N_170";
        public const string N_171 = "VOICE/Neutral/N_171";
        public const string N_172 = "VOICE/Neutral/N_172";
        public const string N_173 = "VOICE/Neutral/N_173";
        public const string N_174 = "VOICE/Neutral/N_174";
        public const string N_175 = "VOICE/Neutral/N_175";
        public const string N_176 = "VOICE/Neutral/N_176";
        public const string N_177 = "VOICE/Neutral/N_177";
        public const string N_178 = "VOICE/Neutral/N_178";
        public const string N_179 = "VOICE/Neutral/N_179";
        public const string N_18 = "VOICE/Neutral/N_18";
        public const string N_180 = "VOICE/Neutral/N_180";
        public const string N_181 = "VOICE/Neutral/N_181";
        public const string N_182 = "VOICE/Neutral/N_182";
        public const string N_183 = "VOICE/Neutral/N_183";
        public const string N_184 = "VOICE/Neutral/N_184";
        public const string N_185 = "VOICE/Neutral/N_185";
        public const string N_186 = "VOICE/Neutral/N_186";
        public const string N_187 = "VOICE/Neutral/N_187";
        public const string N_188 = "VOICE/Neutral/N_188";
        public const string N_189 = "VOICE/Neutral/N_189";
        public const string N_19 = "VOICE/Neutral/N_19";
        public const string N_190 = "VOICE/Neutral/N_190";
        public const string N_191 = "VOICE/Neutral/N_191";
        public const string N_192 = "VOICE/Neutral/N_192";
        public const string N_193 = "VOICE/Neutral/N_193";
        public const string N_194 = "VOICE/Neutral/N_194";
        public const string N_195 = "VOICE/Neutral/N_195";
        public const string N_196 = "VOICE/Neutral/N_196";
        public const string N_197 = "VOICE/Neutral/N_197";
        public const string N_198 = "VOICE/Neutral/N_198";
        public const string N_199 = "VOICE/Neutral/N_199";
        /// <summary>
        /// N_2 follows N_199 and comes before N_20, the same single-digit placement used in the
        /// HardNeutral group.
        /// </summary>
        public const string N_2 = "VOICE/Neutral/N_2";
        public const string N_20 = "VOICE/Neutral/N_20";
        public const string N_200 = "VOICE/Neutral/N_200";
        public const string N_201 = "VOICE/Neutral/N_201";
        public const string N_202 = "VOICE/Neutral/N_202";
        public const string N_203 = "VOICE/Neutral/N_203";
        public const string N_204 = "VOICE/Neutral/N_204";
        public const string N_205 = "VOICE/Neutral/N_205";
        public const string N_206 = "VOICE/Neutral/N_206";
        public const string N_207 = "VOICE/Neutral/N_207";
        public const string N_208 = "VOICE/Neutral/N_208";
        public const string N_209 = "VOICE/Neutral/N_209";
        public const string N_21 = "VOICE/Neutral/N_21";
        public const string N_210 = "VOICE/Neutral/N_210";
        public const string N_211 = "VOICE/Neutral/N_211";
        public const string N_212 = "VOICE/Neutral/N_212";
        public const string N_213 = "VOICE/Neutral/N_213";
        public const string N_214 = "VOICE/Neutral/N_214";
        public const string N_215 = "VOICE/Neutral/N_215";
        public const string N_216 = "VOICE/Neutral/N_216";
        public const string N_217 = "VOICE/Neutral/N_217";
        public const string N_218 = "VOICE/Neutral/N_218";
        public const string N_219 = "VOICE/Neutral/N_219";
        public const string N_22 = "VOICE/Neutral/N_22";
        public const string N_220 = "VOICE/Neutral/N_220";
        public const string N_221 = "VOICE/Neutral/N_221";
        public const string N_222 = "VOICE/Neutral/N_222";
        public const string N_223 = "VOICE/Neutral/N_223";
        public const string N_224 = "VOICE/Neutral/N_224";
        public const string N_225 = "VOICE/Neutral/N_225";
        public const string N_226 = "VOICE/Neutral/N_226";
        public const string N_227 = "VOICE/Neutral/N_227";
        public const string N_228 = "VOICE/Neutral/N_228";
        public const string N_229 = "VOICE/Neutral/N_229";
        public const string N_23 = "VOICE/Neutral/N_23";
        public const string N_230 = "VOICE/Neutral/N_230";
        public const string N_231 = "VOICE/Neutral/N_231";
        public const string N_232 = "VOICE/Neutral/N_232";
        public const string N_233 = "VOICE/Neutral/N_233";
        public const string N_234 = "VOICE/Neutral/N_234";
        public const string N_235 = "VOICE/Neutral/N_235";
        public const string N_236 = "VOICE/Neutral/N_236";
        public const string N_237 = "VOICE/Neutral/N_237";
        public const string N_238 = "VOICE/Neutral/N_238";
        public const string N_239 = "VOICE/Neutral/N_239";
        public const string N_24 = "VOICE/Neutral/N_24";
        public const string N_240 = "VOICE/Neutral/N_240";
        public const string N_241 = "VOICE/Neutral/N_241";
        public const string N_242 = "VOICE/Neutral/N_242";
        public const string N_243 = "VOICE/Neutral/N_243";
        public const string N_244 = "VOICE/Neutral/N_244";
        public const string N_245 = "VOICE/Neutral/N_245";
        public const string N_246 = "VOICE/Neutral/N_246";
        public const string N_247 = "VOICE/Neutral/N_247";
        public const string N_248 = "VOICE/Neutral/N_248";
        public const string N_249 = "VOICE/Neutral/N_249";
        public const string N_25 = "VOICE/Neutral/N_25";
        public const string N_250 = "VOICE/Neutral/N_250";
        public const string N_251 = "VOICE/Neutral/N_251";
        public const string N_252 = "VOICE/Neutral/N_252";
        public const string N_253 = "VOICE/Neutral/N_253";
        public const string N_254 = "VOICE/Neutral/N_254";
        public const string N_255 = "VOICE/Neutral/N_255";
        public const string N_256 = "VOICE/Neutral/N_256";
        public const string N_257 = "VOICE/Neutral/N_257";
        public const string N_258 = "VOICE/Neutral/N_258";
        public const string N_259 = "VOICE/Neutral/N_259";
        public const string N_26 = "VOICE/Neutral/N_26";
        public const string N_260 = "VOICE/Neutral/N_260";
        public const string N_261 = "VOICE/Neutral/N_261";
        public const string N_262 = "VOICE/Neutral/N_262";
        public const string N_263 = "VOICE/Neutral/N_263";
        public const string N_264 = "VOICE/Neutral/N_264";
        public const string N_265 = "VOICE/Neutral/N_265";
        public const string N_266 = "VOICE/Neutral/N_266";
        public const string N_267 = "VOICE/Neutral/N_267";
        public const string N_268 = "VOICE/Neutral/N_268";
        public const string N_269 = "VOICE/Neutral/N_269";
        public const string N_27 = "VOICE/Neutral/N_27";
        public const string N_270 = "VOICE/Neutral/N_270";
        public const string N_271 = "VOICE/Neutral/N_271";
        public const string N_272 = "VOICE/Neutral/N_272";
        public const string N_273 = "VOICE/Neutral/N_273";
        public const string N_274 = "VOICE/Neutral/N_274";
        public const string N_275 = "VOICE/Neutral/N_275";
        public const string N_276 = "VOICE/Neutral/N_276";
        public const string N_277 = "VOICE/Neutral/N_277";
        public const string N_278 = "VOICE/Neutral/N_278";
        public const string N_279 = "VOICE/Neutral/N_279";
        public const string N_28 = "VOICE/Neutral/N_28";
        public const string N_280 = "VOICE/Neutral/N_280";
        public const string N_281 = "VOICE/Neutral/N_281";
        public const string N_282 = "VOICE/Neutral/N_282";
        public const string N_283 = "VOICE/Neutral/N_283";
        public const string N_284 = "VOICE/Neutral/N_284";
        public const string N_285 = "VOICE/Neutral/N_285";
        public const string N_286 = "VOICE/Neutral/N_286";
        public const string N_287 = "VOICE/Neutral/N_287";
        public const string N_288 = "VOICE/Neutral/N_288";
        public const string N_289 = "VOICE/Neutral/N_289";
        public const string N_29 = "VOICE/Neutral/N_29";
        public const string N_290 = "VOICE/Neutral/N_290";
        public const string N_291 = "VOICE/Neutral/N_291";
        public const string N_292 = "VOICE/Neutral/N_292";
        /// <summary>
        /// N_293 is the highest Neutral number; a caller choosing a Neutral path by number must
        /// stay within 1 to 293 to name a declared constant.
        /// </summary>
        public const string N_293 = "VOICE/Neutral/N_293";
        public const string N_3 = "VOICE/Neutral/N_3";
        public const string N_30 = "VOICE/Neutral/N_30";
        public const string N_31 = "VOICE/Neutral/N_31";
        public const string N_32 = "VOICE/Neutral/N_32";
        public const string N_33 = "VOICE/Neutral/N_33";
        public const string N_34 = "VOICE/Neutral/N_34";
        public const string N_35 = "VOICE/Neutral/N_35";
        public const string N_36 = "VOICE/Neutral/N_36";
        public const string N_37 = "VOICE/Neutral/N_37";
        public const string N_38 = "VOICE/Neutral/N_38";
        public const string N_39 = "VOICE/Neutral/N_39";
        public const string N_4 = "VOICE/Neutral/N_4";
        public const string N_40 = "VOICE/Neutral/N_40";
        public const string N_41 = "VOICE/Neutral/N_41";
        public const string N_42 = "VOICE/Neutral/N_42";
        public const string N_43 = "VOICE/Neutral/N_43";
        public const string N_44 = "VOICE/Neutral/N_44";
        public const string N_45 = "VOICE/Neutral/N_45";
        public const string N_46 = "VOICE/Neutral/N_46";
        public const string N_47 = "VOICE/Neutral/N_47";
        public const string N_48 = "VOICE/Neutral/N_48";
        public const string N_49 = "VOICE/Neutral/N_49";
        public const string N_5 = "VOICE/Neutral/N_5";
        public const string N_50 = "VOICE/Neutral/N_50";
        public const string N_51 = "VOICE/Neutral/N_51";
        public const string N_52 = "VOICE/Neutral/N_52";
        public const string N_53 = "VOICE/Neutral/N_53";
        public const string N_54 = "VOICE/Neutral/N_54";
        public const string N_55 = "VOICE/Neutral/N_55";
        public const string N_56 = "VOICE/Neutral/N_56";
        public const string N_57 = "VOICE/Neutral/N_57";
        public const string N_58 = "VOICE/Neutral/N_58";
        public const string N_59 = "VOICE/Neutral/N_59";
        public const string N_6 = "VOICE/Neutral/N_6";
        public const string N_60 = "VOICE/Neutral/N_60";
        public const string N_61 = "VOICE/Neutral/N_61";
        public const string N_62 = "VOICE/Neutral/N_62";
        public const string N_63 = "VOICE/Neutral/N_63";
        public const string N_64 = "VOICE/Neutral/N_64";
        public const string N_65 = "VOICE/Neutral/N_65";
        public const string N_66 = "VOICE/Neutral/N_66";
        public const string N_67 = "VOICE/Neutral/N_67";
        public const string N_68 = "VOICE/Neutral/N_68";
        public const string N_69 = "VOICE/Neutral/N_69";
        public const string N_7 = "VOICE/Neutral/N_7";
        public const string N_70 = "VOICE/Neutral/N_70";
        public const string N_71 = "VOICE/Neutral/N_71";
        public const string N_72 = "VOICE/Neutral/N_72";
        public const string N_73 = "VOICE/Neutral/N_73";
        public const string N_74 = "VOICE/Neutral/N_74";
        public const string N_75 = "VOICE/Neutral/N_75";
        public const string N_76 = "VOICE/Neutral/N_76";
        public const string N_77 = "VOICE/Neutral/N_77";
        public const string N_78 = "VOICE/Neutral/N_78";
        public const string N_79 = "VOICE/Neutral/N_79";
        public const string N_8 = "VOICE/Neutral/N_8";
        public const string N_80 = "VOICE/Neutral/N_80";
        public const string N_81 = "VOICE/Neutral/N_81";
        public const string N_82 = "VOICE/Neutral/N_82";
        public const string N_83 = "VOICE/Neutral/N_83";
        public const string N_84 = "VOICE/Neutral/N_84";
        public const string N_85 = "VOICE/Neutral/N_85";
        public const string N_86 = "VOICE/Neutral/N_86";
        public const string N_87 = "VOICE/Neutral/N_87";
        public const string N_88 = "VOICE/Neutral/N_88";
        public const string N_89 = "VOICE/Neutral/N_89";
        public const string N_9 = "VOICE/Neutral/N_9";
        public const string N_90 = "VOICE/Neutral/N_90";
        public const string N_91 = "VOICE/Neutral/N_91";
        public const string N_92 = "VOICE/Neutral/N_92";
        public const string N_93 = "VOICE/Neutral/N_93";
        public const string N_94 = "VOICE/Neutral/N_94";
        public const string N_95 = "VOICE/Neutral/N_95";
        public const string N_96 = "VOICE/Neutral/N_96";
        public const string N_97 = "VOICE/Neutral/N_97";
        public const string N_98 = "VOICE/Neutral/N_98";
        public const string N_99 = "VOICE/Neutral/N_99";
        /// <summary>
        /// N_1 is declared last in the class, mirroring HN_1 at the end of HardNeutral; its value
        /// is "VOICE/Neutral/N_1".
        /// </summary>
        public const string N_1 = "VOICE/Neutral/N_1";
    }
}
