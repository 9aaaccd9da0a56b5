/*
 * Asks the player for a nickname the first time the game runs and keeps asking until an acceptable
 * one is entered. Open loads the stored nickname and shows the panel only when none exists,
 * building the panel and wiring its buttons lazily on first use. The random button fills the input
 * from DataRank.RandomName, and the confirm button runs ValidateName on the typed text. A name
 * that passes is cached, handed to DataRank.SetName and the panel hides; otherwise a message box
 * appears, the input is cleared and the panel stays open. All state is static, so the prompt is
 * shared across the program.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using Random = UnityEngine.Random;

/// <summary>
/// Plain static class holding the prompt's state. It is never instantiated, and every member is
/// static, so there is exactly one panel, one input reference and one cached nickname for the whole
/// program. Callers only need Open; the other methods are reached through it or through the button
/// listeners that Init registers.
/// </summary>
public class ViewNameBox
{

	/// <summary>
	/// Root GameObject of the prompt, returned by ViewRoot.GetPanel in Init. It stays null until
	/// the first Open that finds no stored nickname, and CheckNickName uses that null state to
	/// decide whether Init must run. SetNickName hides it on success.
	/// </summary>
	private static GameObject panel;
	/// <summary>
	/// Transform named nameBox under the panel. It is the parent used to look up the input field
	/// and both buttons, so all three must sit directly beneath it.
	/// </summary>
	private static Transform name_box;
	/// <summary>
	/// Input field the player types into. RandomName writes to it, SetNickName reads it and clears
	/// it after a rejected name.
	/// </summary>
	private static InputField text_name;
    /// <summary>
    /// Last nickname loaded in CheckNickName or accepted in SetNickName. Within this class it is
    /// read only by the empty check that decides whether to show the prompt.
    /// </summary>
    private static string nickName;

	/// <summary>
	/// Single public entry point. It can be called any number of times: when a nickname is already
	/// stored nothing is shown, so calling it at each startup is harmless.
	/// </summary>
	public static void Open()
	{
        // All work happens in CheckNickName; Open adds nothing before or after it.
        CheckNickName();
    }

	/// <summary>
	/// Decides whether the prompt is needed. It reloads the stored nickname on every call instead
	/// of trusting the cached field, so a name saved elsewhere since the last call is respected.
	/// Only a null or empty stored value opens the panel.
	/// </summary>
	static void CheckNickName()
	{
        // Overwrites the cached nickName with whatever is stored under the key nickName. The value
        // returned by DataHelper.LoadString decides the rest of the method.
        nickName = DataHelper.LoadString("nickName");
        // string.IsNullOrEmpty treats both a missing value and an empty string as no nickname, so
        // either case leads to the prompt. Any non-empty stored value, even one that ValidateName
        // would reject, skips the prompt.
        if (string.IsNullOrEmpty(nickName))
        {
            // Lazy setup guard. Init registers button listeners, so running it twice on the same
            // panel would stack duplicate handlers and fire SetNickName or RandomName twice per
            // click. Unity overloads == for UnityEngine.Object, so a destroyed panel also compares
            // equal to null and causes a fresh Init against whatever ViewRoot.GetPanel returns
            // next.
            if (panel == null)
            {
				// Runs at most once for a live panel, because after it panel is no longer null.
				Init();
			}
			// Shows the prompt. If it is already active this has no further effect, so repeated
			// Open calls before confirmation do not create extra prompts.
			panel.SetActive(true);
        }
        
    }
	/// <summary>
	/// Finds the prompt's parts and connects the two buttons. It must run before the panel is
	/// shown, because SetNickName and RandomName both use text_name, and the panel reference is
	/// needed by the next line of CheckNickName. The panel is expected to contain a child nameBox
	/// holding input_area, btn_sieve and btn_confirm.
	/// </summary>
	static void Init()
	{
		// Gets the panel object from ViewRoot by the name ViewNameBox. Every later lookup in this
		// method goes through this object, so a null result would make the following Find call
		// throw.
		panel = ViewRoot.GetPanel("ViewNameBox");

        // Transform.Find searches only the direct children by name and returns null when the child
        // is absent, in which case the next lookups throw NullReferenceException. The prefab
        // layout is therefore a precondition of Init.
        name_box = panel.transform.Find("nameBox");
		// The input_area child must carry an InputField component; GetComponent returns null
		// otherwise, and later reads of text_name.text would fail.
		text_name = name_box.Find("input_area").GetComponent<InputField>();
        // The btn_sieve button fills the input with a random name. AddListener appends rather than
        // replaces, which is why the lazy guard in CheckNickName matters.
        name_box.Find("btn_sieve").GetComponent<Button>().onClick.AddListener(RandomName);
        // The btn_confirm button triggers validation and saving. This is the only path in the
        // class that can close the panel.
        name_box.Find("btn_confirm").GetComponent<Button>().onClick.AddListener(SetNickName);
    }
	/// <summary>
	/// Button handler that fills the input with a generated name. It does not save or validate
	/// anything; the player still has to press confirm, and the generated name goes through
	/// ValidateName like typed text.
	/// </summary>
	static void RandomName()
	{
        // Replaces whatever the player had typed. The returned name can still be rejected on
        // confirm, for example if it falls outside the 6 to 14 weighted length.
        text_name.text = DataRank.RandomName();
    }

	/// <summary>
	/// Confirm handler. It validates the current input and either accepts it or resets the box. The
	/// panel stays open until a name passes, so the player cannot dismiss the prompt through this
	/// method without an accepted name.
	/// </summary>
	static void SetNickName()
	{
        // Reads the text once so validation and saving use the same string even if the field
        // changes afterwards.
        string temp = text_name.text;
        // Calls ValidateName with the default second argument, so on this path the blocklist check
        // always runs in addition to the length check.
        if (ValidateName(temp))
        {
            // Caches the accepted name in the static field before handing it on, keeping nickName
            // in step with what was just accepted.
            nickName = temp;
            // Passes the accepted name to DataRank.SetName. The untrimmed text is passed as typed,
            // including any spaces, since only the copy used for the blocklist check has spaces
            // removed.
            DataRank.SetName(nickName);
            // Hiding the panel only on success keeps the prompt in front of the player until a
            // valid name is given.
            panel.SetActive(false);
        }
        else
        {
            // Rejection path for both reasons, too short or long and blocked words, so the player
            // gets one message regardless of which check failed. The first argument is the message
            // and the second the title.
            ViewMsg.Open("昵称不可用，请换一个", "提示");
            // Clears the rejected text so the next confirm starts from an empty box. Pressing
            // confirm again right away submits an empty string, which fails the length check and
            // shows the message again.
            text_name.text = string.Empty;
        }
    }
    /// <summary>验证输入的昵称是否合法</summary>
    /// <param name="strName">昵称</param>
    /// <param name="bIgnoreProfanity">true 忽略脏字判断</param>
    /// <returns>true 合法 false 不合法（包含脏字,长度不符合要求）</returns>
    static bool ValidateName(string strName, bool bIgnoreProfanity = false)
    {
        // Two checks run in order: a weighted length check, then a substring check against the
        // blocklist, with the first failure returning false. The counters below feed the length
        // rule, in which each char above 127 counts double.
        int chineseCounter = 0;//汉字数量
        int asciiCounter = 0;//ACSII值小于127的其它字符数量
        // Works on UTF-16 code units, so a character outside the Basic Multilingual Plane is two
        // chars here and adds 4 to the weighted length.
        char[] charStr = strName.ToCharArray();
        if (charStr == null) { return false; }

        // One pass over every char; each one is counted in exactly one of the two counters, so
        // their sum always equals the string length.
        for (int i = 0; i < charStr.Length; i++)
        {

            // The test is the numeric char value, not a script check. Any char above 127 counts as
            // wide: CJK characters, but also accented Latin letters, full-width forms and symbols.
            // For example "é" weighs 2 just like a Chinese character.
            if (charStr[i] > 127)
            {//汉字
                chineseCounter++;
                // The continue keeps a wide char from also being counted as narrow by the next
                // line.
                continue;
            }
            // Reached only for chars 0 to 127, which includes letters, digits, punctuation and the
            // space character, so spaces add to the length here.
            asciiCounter++;
        }
        // Weighted length. Worked cases: "Hero12" gives 6 narrow chars, so 6; three Chinese
        // characters give 3 * 2 = 6; two Chinese characters plus "abcd" give 2 * 2 + 4 = 8; eight
        // Chinese characters give 16.
        int nameLen = asciiCounter + (chineseCounter * 2);
        // Both bounds are inclusive: 6 and 14 pass, 5 and 15 fail. So a name may hold between 3
        // and 7 wide characters alone, or 6 to 14 narrow ones. An empty string weighs 0 and is
        // always rejected here, before the blocklist is ever consulted.
        if (nameLen < 6 || nameLen > 14)
        {//昵称长度为6~14
            // A failed length check returns before the blocklist loop runs, so the blocklist cost
            // is paid only for names of acceptable length.
            return false;
        }

        // Passing true skips the whole blocklist section, leaving only the length rule.
        // SetNickName never passes true.
        if (bIgnoreProfanity == false)
        {
            // Lowercasing the candidate lets mixed-case input match the lowercase Latin entries,
            // so "Abc" and "ABC" are compared as "abc". Characters without case, such as Chinese,
            // are unchanged. string.ToLower uses the current culture's casing rules.
            string strNameChk = strName.ToLower();
            // Removes only the ordinary space character, so "ab cd" is checked as "abcd" and
            // spacing cannot split a listed word apart. Other whitespace such as tabs or
            // full-width spaces is kept. This copy is used only for matching; the length check
            // already ran on the original, where spaces counted.
            strNameChk = strNameChk.Replace(" ", string.Empty);

            // Check for profanities
            for (int i = 0; i < s_aProfanities.Length; ++i)
            {
                // string.Contains with a string argument is an ordinal substring test, so an entry
                // rejects the name when it appears anywhere inside it, not only as a whole word.
                // Entries are tried in array order and the first hit ends the loop, so the result
                // depends only on which entries exist, not on their order. Each entry is lowercased
                // and stripped of spaces like the name, so entries such as "GM" or "fa lun" match too.
                if (strNameChk.Contains(s_aProfanities[i].ToLower().Replace(" ", string.Empty)))
                {
                    // Early exit on the first matching entry; any one match is enough to reject.
                    return false;
                }
            }
        }
        // Reached only when the length is within 6 to 14 and, unless the check was skipped, no
        // entry occurred in the lowercased, space-free name.
        return true;
    }

    /// <summary>
    /// Blocklist scanned by ValidateName. Although it is written after the methods, a static field
    /// initializer runs when the type is initialized, before any static method first runs, so it is
    /// always filled by the time ValidateName reads it. It mixes lowercase Latin fragments, words
    /// in Chinese script, and single symbols. Since matching is by substring, a one-character entry
    /// blocks every name containing that character; for example any name with "%" or "$" is
    /// rejected. Each confirm costs one Contains call per entry.
    /// </summary>
    private static string[] s_aProfanities = 
    {
			"shit", "shlt", "piss", "fuck", "fuk", "fvck", "fcuk", "fck", "phuck", "phuk", "cunt", "kunt", "qunt", "twat", "arse", 
			"cock", "cokk", "kokk", "kock", "dick", "dik", "nigger", "coq", "nigga", "nignog", "negro", "paki", "spacker", "spacka", 
			"bollock", "rape", "rapist", "raype", "tard", "boob", "bugger", "butts", "clit", "penis", "vagin", "vulva", "dildo", "gay", 
			"fags", "faggot", "felch", "retard", "tits", "jiz", "wang", "xxx", "shiz", "lesbi", "lesbo", "muff", "nazi", "queef", "queer", 
			"shag", "wank", "twunt", "orgasm", "minge", "pussy", "homo", "anal", "anus", "testic", "sucker", "whor", "bastard", "sex", 
			"transves", "sphincter", "spick", "sperm", "sodom", "scrotum", "phuck", "phuk", "paedo", "milf", "lez", "labia", "frigg", 
			"felch", "fellat", "skank", "skanq", "slut", "slag", "blowjob", "rimjob", "cunnilingus", "kunnilingus", "masturba", 
			"masterba", "tosser", "chink", "jew", "mofo", "prick", "hentai", "yaoi", "yuri", "shotakon", "shotokon", "porn", "weed", 
			"dope", "coke", "cocaine", "heroin", "smack", "cannabis", "bong", "lsd", "mong", "wog", "towelhead", "cums", "cumming", 
			"pube", "pubic", "sixtynin", "lemonpart", "goatse", "onecup", "bitch", "genital", "jihad", "tittie", "getlaid", "gotlaid", 
			"pedo", "vagyn", "barstud", "bastud", "basturd", "cumdumpster", "cumdumster", "cumdumsta", "cumdumpsta", "kumdumpster", 
			"kumdumster", "kumdumsta", "kumdumpsta", "qumdumpster", "qumdumster", "qumdumsta", "qumdumpsta", "cumshot", "kumshot", 
			"qumshot", "touchingcloth", "touchincloth", "golliwog", "prostitute", "ballbag", "ballsack", "ballsaq", "ballsak", 
			"blackie", "blacky", "copulat", "deepthroat", "deepfroat", "deepfrout", "doggyst", "dyke", "ejacu", "ejaku", "erotic", 
			"erotik", "fanny", "foreskin", "frott", "fudgepa", "fudjpa", "gtfo", "handjob", "schisse", "merde", "abortion", "arboshun", 
			"discharge", "fistin", "doggin", "whitestain", "prik", "babyki", "childki", "babymu", "childmu", "babysl", "childsl", 
			"deathto", "murderall", "murderthe", "insideher", "insidehim", "inysdeher", "insydehim", "insideyou", "insydeyou", 
			"vibrat", "jerkoff", "jergoff", "jurkoff", "jackoff", "jakoff", "jaqoff", "biatch", "beeyotch", "boner", "hardon", 
			"erection", "erektion", "ericshun", "erekshun", "cameltoe", "kameltoe", "girlongirl", "girltogirl", "boyonboy", 
			"boytoboy", "guyonguy", "guytoguy", "manonman", "mantoman", "womanonwoman", "womantowoman", "clevelandst", 
			"cleavelandst", "kleavelandst", "kleveland", "defecat", "faeces", "feces", "fecal", "fetish", "gangbang", "ghey", 
			"knobface", "knobba", "knobend", "knobber", "nobface", "nobba", "nobend", "nobber", "urinat", "condom", "kondom", 
			"rubberjo", "rubbajo", "kkk", "kuklux", "flaccid", "flacid", "flassid", "flasid", "necrophil", "necrofil", "nekrophil", 
			"nekrofil", "neckrophil", "neckrofil", "nympho", "oral", "perv", "racism", "racist", "rustytru", "rustytro", "roofie", 
			"rumpranger", "scatalo", "stiffy", "flange", "gook", "nonce", "spunk", "coon", "fornicate", "smegma", "bewb", "fagz", 
			"faggut", "gynaec", "viagra", "touchcloth", "scatolo", "ganbang", "semen", "seamen", "kumming", "beaner", "beaney", 
			"beany", "christkiller", "christkilla", "khristkilla", "khristkiller", "dothead", "gringo", "honky", "pecker", "pecka", 
			"pekker", "pekka", "porchmonkey", "spigotty", "wigger", "wigga", "syxtynin", "syxtynyn", "sixtynyn", "kanabis", "canabis", 
			"kannabis", "cannabys", "kannabys", "canabys", "kanabys", "stillbi", "stillbo", "styllbi", "styllbo", "carpetli", 
			"carputli", "cum", "kum", "qum", "tosspot", "tosshead", "tossa", "tossuh", "raghead", "porksword", "creampie", "johnthomas", 
			"schlong", "shlong", "mimsy", "gash", "spaz", "spastic", "spassa", "spassuh", "cripple", "kripple", "cleavage", "zyklon", 
			"holocaust", "holokaust", "holacaust", "holakaust", "finalsolu", "haji", "kiddyfid", "kiddyfyd", "kyddyfid", "kyddyfyd", 
			"moobs", "rugmunc", "rugmunsh", "beejay", "genderbend", "gendabend", "enema", "cancer", "kike", "heeb", "wombpunch", 
			"wombkick", "woompunch", "woomkick", "poo", "nob", "cvnt", "qvnt", "kvnt", "%", "$", 
			"炮打中宣部", "焦国标", "焦國標", "六四", "天安门事件", "天安門事件", "北京之春", "八九风波", "八九風波", "八九事件", "八九运动", 
			"八九運動", "丁子霖", "梓霖", "刘晓竹", "劉曉竹", "丁加班", "何加栋", "何加棟", "鲍彤", "鮑彤", "柴玲", "吾尔开希", "吾爾開希", 
			"追查国际", "追查國際", "新闻管制", "新聞管制", "舆论钳制", "輿論鉗制", "动态网", "動態網", "自由之门", "自由之門", "大纪元", 
			"大紀元", "人民报", "人民報", "博讯新闻", "博訊新聞", "明慧网", "明慧網", "燕玲论坛", "燕玲論壇", "希望之声", "希望之聲", 
			"新唐人", "宗教迫害", "全球公审", "全球公審", "真善忍", "法輪", "轮子功", "輪子功", "洗脑班", "洗腦班", "610办公室", 
			"610辦公室", "鸡巴", "雞巴", "肉缝", "肉縫", "肉棒", "淫水", "肉壁", "肉棍", "八九学潮", "八九學潮", "“冰点”周刊", 
			"“冰點”週刊", "天安门", "天安門", "共产党", "共產黨", "帐号", "帳號", "法轮", "法轮功", "法輪功", "张朝阳", "張朝陽", "GM", 
			"系统", "系統", "系统管理员", "系統管理員", "管理员", "管理員", "系统邮件", "系統郵件", "系统的邮件", "系統的郵件", "系统消息", 
			"系統消息", "系统的消息", "系統的消息", "GM邮件", "GM郵件", "习近平", "習近平", "李克强", "李克強", "刘延东", "劉延東", "杨洁篪", 
			"楊潔篪", "乌云其木格", "烏雲其木格", "廖晖", "廖暉", "梁光烈", "张平", "張平", "韩启德", "韓啟德", "杜青林", "马凯", "馬凱", 
			"周济", "周濟", "阿沛·阿旺晋美", "阿沛·阿旺晉美", "汪歧山", "孟建柱", "万钢", "萬鋼", "王岐山", "帕巴拉·格列朗杰", 
			"帕巴拉·格列朗傑", "戴秉国", "戴秉國", "李毅中", "周铁农", "周鐵農", "马万祺", "馬萬祺", "杨晶", "楊晶", "李建国", "李建國", 
			"白立忱", "耿惠昌", "司马义·铁力瓦尔地", "司馬義·鐵力瓦爾地", "陈奎元", "陳奎元", "马馼", "馬馼", "蒋树声", "蔣樹聲", 
			"阿不来提·阿不都热西提", "阿不來提·阿不都熱西提", "李学举", "李學舉", "陈昌智", "陳昌智", "李兆焯", "吴爱英", "吳愛英", "严隽琪", 
			"嚴雋琪", "黄孟复", "黃孟複", "谢旭人", "謝旭人", "曹建明", "刘志军", "劉志軍", "孙家正", "孫家正", "厉无畏", "厲無畏", "陈竺", 
			"陳竺", "罗富和", "羅富和", "陈宗兴", "陳宗興", "周小川", "刘家义", "劉家義", "汪洋", "张榕明", "張榕明", "姜伟新", "薑偉新", 
			"张梅颖", "張梅穎", "徐绍史", "徐紹史", "李源潮", "桑国卫", "桑國衛", "董建华", "董建華", "尹蔚民", "郑万通", "鄭萬通", "孙政才", 
			"孫政才", "邓朴方", "鄧朴方", "周生贤", "周生賢", "陈德铭", "陳德銘", "徐才厚", "林文漪", "蔡武", "NPC", "王建军", "王建軍", 
			"王滔", "尚进", "尚進", "火狐", "搜狐", "火狐数码", "火狐數碼", "fuck", "日本", "小泉", "外挂", "外掛", "提示", "非典", "七三一", 
			"大法", "法轮大法", "法輪大法", "圆满", "圓滿", "自焚", "政治", "国民党", "國民黨", "邓小平", "鄧小平", "拉登", "李洪志", "李宏志", 
			"李红志", "李紅志", "李鹏", "李鵬", "毛泽东", "毛澤東", "萨达姆", "薩達姆", "周恩来", "周恩來", "朱镕基", "朱鎔基", "温家宝", 
			"溫家寶", "希特勒", "墨索里尼", "山本五十六", "东条英机", "東條英機", "天皇", "立法委员", "立法委員", "民国", "民國", "青天白日", 
			"三民主义", "三民主義", "台湾", "臺灣", "中央人民共和国", "中央人民共和國", "国务院", "國務院", "党中央", "黨中央", "中央军委", 
			"中央軍委", "主义", "主義", "封建", "靖国", "靖國", "神社", "法西斯", "纳粹", "納粹", "盖世太保", "蓋世太保", "集中营", "集中營", 
			"恐怖", "贪污", "貪污", "腐败", "腐敗", "杀人", "殺人", "抢劫", "搶劫", "吸毒", "毒品", "犯罪", "福尔摩莎", "福爾摩莎", "张潮阳", 
			"張潮陽", "告示", "工作人員", "工作人员", "公告", "好消息", "客戶服務", "客服", "客户服务", "消息", "中獎", "中奖", "中獎", "礼品", 
			"禮品", "赠品", "贈品", "派送", "發送", "发奖", "發獎", "奖品", "獎品", "送出", "派发", "派發", "抽奖", "抽獎", "变态", "變態", 
			"娼妓", "妓女", "淫", "你妈", "你媽", "强奸", "強姦", "傻逼", "牛逼", "%国民党%", "%國民黨%", "%江%泽%民%", "%江%澤%民%", 
			"%江%贼%民%", "%江%賊%民%", "%江%择%民%", "%江%擇%民%", "%胡%锦%涛%", "%胡%錦%濤%", "%胡%紧%掏%", "%胡%緊%掏%", 
			"%胡%紧%套%", "%胡%緊%套%", "胡XX", "%朱%容%基%", "%朱%容%鸡%", "%朱%容%雞%", "%猪%容%基%", "%豬%容%基%", "%李%鹏%", 
			"%李%鵬%", "%李%岚%清%", "%李%嵐%清%", "%温%家%宝%", "%溫%家%寶%", "%乔%石%", "%喬%石%", "%黄%菊%", "%黃%菊%", 
			"%曾%庆%红%", "%曾%慶%紅%", "%贾%庆%林%", "%賈%慶%林%", "%王%宝%森%", "%王%寶%森%", "%董%建%华%", "%董%建%華%", 
			"%董%贱%华%", "%董%賤%華%", "%何%候%华%", "%何%候%華%", "%强%卫%", "%強%衛%", "%罗%干%", "%羅%幹%", "%骡%干%", 
			"%騾%幹%", "%毛%泽%东%", "%毛%澤%東%", "毛XX", "%邓%小%平%", "%鄧%小%平%", "%周%恩%来%", "%周%恩%來%", "%林%彪%", 
			"%江%青%", "布什", "布希", "普京", "本·拉登", "安南", "黄飞鸿", "黃飛鴻", "孙楠", "孫楠", "晚年周恩来", "晚年周恩來", "gc365", 
			"官逼民反", "一党专制", "一黨專制", "共匪", "中共", "警匪一家", "三个代婊", "三個代婊", "万税", "萬稅", "卖.国", "賣.國", "卖国", 
			"賣國", "六月四日", "六.四", "6月4日", "天安门档案", "天安門檔案", "FLG", "F.L.G", "大法弟子", "多维新闻", "多維新聞", 
			"大%FA弟%子", "李宏旨", "李弘旨", "梅花网", "梅花網", "动乱", "動亂", "暴乱", "暴亂", "八九", "法%轮%功", "法%輪%功", "%六%四%", 
			"liusi", "真相", "一个事实", "一個事實", "游行", "遊行", "民主", "4.25", "回教", "伊斯兰", "伊斯蘭", "穆斯林", 
			"社. 会. 正. 义. 力. 量", "社. 會. 正. 義. 力. 量", "法(轮)功", "法(輪)功", "劳+教+所", "勞+教+所", "台独", "台獨", 
			"台湾独立", "臺灣獨立", "陈水扁", "陳水扁", "李登辉", "李登輝", "东亚病夫", "東亞病夫", "大东亚共荣", "大東亞共榮", "%6%4%", 
			"政变", "政變", "镇压", "鎮壓", "反动", "反動", "敬国神社", "敬國神社", "中华民国", "中華民國", "中华人民共和国", "中華人民共和國", 
			"卖党求荣", "賣党求榮", "卖国求荣", "賣國求榮", "红卫兵", "紅衛兵", "十年动乱", "十年動亂", "反革命", "转法轮", "轉法輪", "东突", 
			"東突", "东突组织", "東突組織", "分裂祖国", "分裂祖國", "莫索里尼", "莫索裡尼", "军国主义", "軍國主義", "%8%9%", "四人帮", 
			"四人幫", "天皇陛下", "邪教", "基地组织", "基地組織", "乳头", "乳頭", "火棒", "肉棍子", "阴户", "陰戶", "湿透的内裤", "濕透的內褲", 
			"两腿之间", "兩腿之間", "欲火焚身", "插深些", "硬挺", "阳精", "陽精", "口交", "肛交", "阴唇", "陰唇", "小肉粒", "阴毛", "陰毛", 
			"阴核", "陰核", "干你", "幹你", "操比", "操逼", "后庭", "後庭", "双峰微颤", "雙峰微顫", "贝肉", "貝肉", "玉杵", "密洞", "抽插", 
			"乳波臀浪", "淫语连连", "淫語連連", "小穴", "圣女峰", "聖女峰", "乳交", "打飞机", "打飛機", "想上你", "狗日", "操你妈", "操你媽", 
			"鸡奸", "雞奸", "妈逼", "媽逼", "日你妈", "日你媽", "性交", "性爱", "性愛", "做爱", "做愛", "轮奸", "輪奸", "淫荡", "淫蕩", "荡妇", 
			"蕩婦", "奸夫淫妇", "姦夫淫婦", "波霸", "大波波", "乳房", "奶头", "奶子", "鸡鸡", "雞雞", "肉洞", "阴茎", "陰莖", "操XX", "性虐待", 
			"2逼", "你大爷", "你大爺", "你二大爷", "你二大爺", "抽你丫的", "你姥姥的", "你爷爷的", "你爺爺的", "你妈的", "你媽的", "手淫", 
			"三陪", "三陪女", "坐台的", "淫欲", "操你八辈祖宗", "操你八輩祖宗", "贱人", "賤人", "淫贱", "淫賤", "推油", "淫叫", "肛门", "肛門", 
			"屁眼", "肉穴", "生孩子没屁眼", "生孩子沒屁眼", "弓虽女干", "弓雖女幹", "睾丸", "月经不调", "月經不調", "受虐狂", "射精", "吃屎", 
			"吃大便", "逼毛", "比毛", "叫鸡", "叫雞", "叫小姐", "性欲", "PUSSY", "FUCK YOU", "%刀%剑%", "%刀%劍%", "%管%理%员%", 
			"%管%理%員%", "%东%亚%圣战%", "%東%亞%聖戰%", "%李%宏%志", "%张%朝%陽%", "%張%朝%陽%", "系统提示", "系統提示", "温馨提示", 
			"溫馨提示", "系統信息", "十七大", "开利财经", "開利財經", "宋平", "省市换班", "省市換班", "胡温", "胡溫", "霍英东", "霍英東", "信息", 
			"获奖", "獲獎", "颁奖", "頒獎", "客户", "客戶", "送礼", "送禮", "派放", "温馨", "溫馨", "慰安妇", "慰安婦", "支那", "汉奸", "漢奸", 
			"皇军", "皇軍", "在线", "線上", "新疆独立", "新疆獨立", "新疆 独立", "新疆 獨立", "台湾 独立", "臺灣 獨立", "台 湾 独 立", 
			"台 灣 獨 立", "台湾万岁", "臺灣萬歲", "台湾 万岁", "臺灣 萬歲", "台 湾 万 岁", "台 灣 萬 歲", "新 疆 独 立", "新 疆 獨 立", 
			"西藏独立", "西藏獨立", "西藏 独立", "西藏 獨立", "西 藏 独 立", "西 藏 獨 立", "幸运玩家", "幸運玩家", "幸 运 玩 家", 
			"幸 運 玩 家", "中奖玩家", "中獎玩家", "中 奖 玩 家", "中 獎 玩 家", "法 轮 功", "法 輪 功", "法轮 功", "法輪 功", "法 轮功", 
			"法 輪功", "QQ：", "Q为", "Q為", "AIDS", "penis", "屙", "爱滋", "愛滋", "淋病", "梅毒", "爱液", "愛液", "屄", "臭机八", "臭機八", 
			"臭鸡巴", "臭雞巴", "吹喇叭", "吹箫", "吹簫", "催情药", "催情藥", "屌", "龟头", "龜頭", "黄色", "黃色", "机八", "機八", "机巴", 
			"機巴", "鸡八", "雞八", "机掰", "機掰", "鸡叭", "雞叭", "鸡掰", "雞掰", "奸", "茎", "莖", "精液", "精子", "尻", "滥交", "濫交", 
			"乱交", "亂交", "卖淫", "賣淫", "嫖娼", "强奸犯", "強姦犯", "情色", "乳峰", "乳晕", "乳暈", "色情", "威而钢", "威而鋼", "威而柔", 
			"伟哥", "偉哥", "性高潮", "性虐", "穴", "颜射", "顏射", "阳物", "陽物", "一夜情", "阴部", "陰部", "阴道", "陰道", "阴蒂", "陰蒂", 
			"阴门", "陰門", "淫秽", "淫穢", "淫乱", "淫亂", "淫娃", "淫液", "淫汁", "淫穴", "淫洞", "援交妹", "梦遗", "夢遺", "阳痿", "陽痿", 
			"早泄", "早洩", "奸淫", "姦淫", "刘少奇", "劉少奇", "朱德", "彭德怀", "彭德懷", "林彪", "刘伯承", "劉伯承", "陈毅", "陳毅", "贺龙", 
			"賀龍", "聂荣臻", "聶榮臻", "罗荣桓", "羅榮桓", "徐向前", "叶剑英", "葉劍英", "李大钊", "李大釗", "陈独秀", "陳獨秀", "孙中山", 
			"孫中山", "孙逸仙", "孫逸仙", "Bitch", "bitch", "NMD", "K他命", "白痴", "白癡", "笨蛋", "婊子", "操她妈", "操她媽", "操妳妈", 
			"操妳媽", "操你", "操他妈", "操他媽", "草你", "肏", "册那", "冊那", "侧那", "側那", "测拿", "測拿", "插", "蠢猪", "蠢豬", "发骚", 
			"發騷", "废物", "廢物", "干她妈", "幹她媽", "干妳", "幹妳", "干妳娘", "幹妳娘", "干你妈", "幹你媽", "干你妈B", "幹你媽B", 
			"干你妈逼", "幹你媽逼", "干你娘", "幹你娘", "干他妈", "幹他媽", "狗娘养的", "狗娘養的", "贱货", "賤貨", "烂人", "爛人", "老母", 
			"老土", "妈比", "媽比", "妈的", "媽的", "马的", "馬的", "妳老母的", "妳娘的", "你妈逼", "你媽逼", "破鞋", "仆街", "僕街", "去她妈", 
			"去她媽", "去妳的", "去妳妈", "去妳媽", "去你的", "去你妈", "去你媽", "去死", "去他妈", "去他媽", "日你", "赛她娘", "賽她娘", 
			"赛妳娘", "賽妳娘", "赛你娘", "賽你娘", "赛他娘", "賽他娘", "骚货", "騷貨", "傻B", "傻比", "傻子", "上妳", "上你", "神经病", 
			"神經病", "屎", "屎你娘", "屎妳娘", "他妈的", "他媽的", "王八蛋", "我操", "我日", "乡巴佬", "鄉巴佬", "猪猡", "豬玀", "尿", "掯", 
			"骑你", "騎你", "湿了", "濕了", "操他", "操她", "骑他", "騎他", "骑她", "騎她", "欠骑", "欠騎", "欠人骑", "欠人騎", "来爽我", 
			"來爽我", "来插我", "來插我", "干他", "幹他", "干她", "幹她", "干死", "幹死", "干爆", "幹爆", "干机", "幹機", "机叭", "機叭", "臭鸡", 
			"臭雞", "臭机", "臭機", "览叫", "覽叫", "阳具", "陽具", "肉壶", "肉壺", "摸咪咪", "“SUCK PENIS”", "BLOW JOB", "KISS MY ASS", 
			"干鸡", "幹雞", "干入", "幹入", "插你", "爽你", "干干", "幹幹", "干X", "幹X", "他干", "他幹", "干它", "幹它", "干牠", "幹牠", 
			"干您", "幹您", "干汝", "幹汝", "干林", "幹林", "操林", "干尼", "幹尼", "操尼", "我咧干", "我咧幹", "干勒", "幹勒", "干我", "幹我", 
			"干啦", "幹啦", "干爽", "乾爽", "欠干", "欠幹", "我干", "我幹", "来干", "來幹", "轮干", "輪幹", "干一干", "幹一干", "轮流干", 
			"輪流幹", "援交", "奸暴", "再奸", "我奸", "奸你", "奸他", "奸她", "奸一奸", "淫湿", "淫濕", "鸡歪", "雞歪", "臭西", "吊", "遗精", 
			"遺精", "烂逼", "爛逼", "大血比", "叼你妈", "叼你媽", "靠你妈", "靠你媽", "戳你", "逼你老母", "挨球", "我日你", "草拟妈", "草擬媽", 
			"卖逼", "賣逼", "狗操卖逼", "狗操賣逼", "日死", "奶娘", "他娘", "她娘", "你妈了妹", "你媽了妹", "插你妈", "插你媽", "叼你", "渣波波", 
			"嫩b", "陈云", "陳雲", "李瑞环", "李瑞環", "尉健行", "李岚清", "李嵐清", "罗干", "羅幹", "吴邦国", "吳邦國", "曾庆红", "曾慶紅", 
			"贾庆林", "賈慶林", "黄菊", "黃菊", "吴官正", "吳官正", "回良玉", "吴仪", "吳儀", "李长春", "李長春", "曾培炎", "周永康", "曹刚川", 
			"曹剛川", "唐家璇", "唐家璿", "华建敏", "華建敏", "陈至立", "陳至立", "陈良宇", "陳良宇", "张德江", "張德江", "张立昌", "張立昌", 
			"俞正声", "俞正聲", "王乐泉", "王樂泉", "刘云山", "劉雲山", "王刚", "王剛", "王兆国", "王兆國", "刘淇", "劉淇", "贺国强", "賀國強", 
			"郭伯雄", "胡耀邦", "ADMIN", "Administrator", "管理", "管里", "管裡", "服务管理", "服務管理", "服务器", "伺服器", "服務器", 
			"活动管理员", "活動管理員", "官方", "维护", "維護", "系统公告", "系統公告", "审查", "審查", "巡查", "监督", "監督", "监管", "監管", 
			"GAMEMASTER", "游戏管理员", "遊戲管理員", "Client Server", "KEFU", "助理", "服务天使", "服務天使", "连战", "連戰", "宋楚瑜", 
			"吕秀莲", "呂秀蓮", "郁慕明", "鬱慕明", "蒋介石", "蔣介石", "蒋中正", "蔣中正", "蒋经国", "蔣經國", "马英九", "馬英九", "布莱尔", 
			"布雷爾", "纯一郎", "純一郎", "萨马兰奇", "薩馬蘭奇", "阿拉法特", "默克尔", "默克爾", "克林顿", "克林頓", "里根", "雷根", "尼克松", 
			"尼克森", "林肯", "杜鲁门", "杜魯門", "赫鲁晓夫", "赫魯雪夫", "列宁", "列寧", "斯大林", "史達林", "马克思", "馬克思", "恩格斯", 
			"金正日", "金日成", "胡志明", "西哈努克", "希拉克", "撒切尔", "柴契爾", "阿罗约", "阿羅約", "曼德拉", "卡斯特罗", "卡斯楚", "富兰克林", 
			"佛蘭克林", "华盛顿", "華盛頓", "艾森豪威尔", "艾森豪", "拿破仑", "拿破崙", "亚历山大", "亞歷山大", "路易", "拉姆斯菲尔德", 
			"拉姆斯菲爾德", "劳拉", "蘿拉", "鲍威尔", "鮑威爾", "本 拉登", "奥马尔", "奧馬爾", "达赖喇嘛", "達賴喇嘛", "江青", "张春桥", "張春橋", 
			"姚文元", "王洪文", "冈村秀树", "岡村秀樹", "冈村宁次", "岡村寧次", "高丽朴", "高麗樸", "赵紫阳", "趙紫陽", "王丹", "沃尔开西", 
			"沃爾開西", "李大师", "李大師", "马加爵", "馬加爵", "班禅", "班禪", "额尔德尼", "額爾德尼", "阿扁", "鲁迅", "魯迅", "莎士比亚", 
			"莎士比亞", "爱因斯坦", "愛因斯坦", "牛顿", "牛頓", "哥白尼", "达·芬奇", "達·芬奇", "米开朗基罗", "米開朗基羅", "毕加索", "畢卡索", 
			"梵高", "梵古", "海明威", "斯蒂芬·霍金", "六四运动", "六四運動", "美国之音", "美國之音", "密宗", "民进党", "民進黨", "民运", "民運", 
			"民主潮", "摩门教", "摩門教", "南华早报", "南華早報", "南蛮", "南蠻", "起义", "起義", "亲民党", "親民黨", "瘸腿帮", "瘸腿幫", 
			"打倒共产党", "打倒共產黨", "台独万岁", "台獨萬歲", "圣战", "聖戰", "示威", "台独分子", "台獨分子", "台联", "台聯", "台湾民国", 
			"臺灣民國", "太子党", "屠杀", "屠殺", "新党", "新黨", "疆独", "疆獨", "藏独", "藏獨", "学潮", "學潮", "学运", "學運", "一党专政", 
			"一黨專政", "一贯道", "一貫道", "造反", "政治反对派", "政治反對派", "政治犯", "中国民主党", "中國民主黨", "中国之春", "中國之春", 
			"共党", "共黨", "苏家屯", "蘇家屯", "塔利班", "高治联", "高治聯", "高自联", "高自聯", "核工业基地", "核工業基地", "核武器", "原子弹", 
			"原子彈", "氢弹", "氫彈", "导弹", "導彈", "核潜艇", "核潛艇", "大参考", "大參考", "小参考", "小參考", "国内动态清样", "國內動態清樣", 
			"道教", "多维", "多維", "佛教", "佛祖", "释迦牟尼", "釋迦牟尼", "如来", "如來", "阿弥陀佛", "阿彌陀佛", "观世音", "觀世音", "普贤", 
			"普賢", "文殊", "地藏", "河殇", "河殤", "穆罕默德", "升天", "圣母", "聖母", "耶和华", "耶和華", "耶稣", "耶穌", "真主安拉", "白莲教", 
			"白蓮教", "天主教", "基督教", "东正教", "東正教", "真理教", "走向圆满", "走向圓滿", "黄大仙", "黃大仙", "风水", "風水", "跳大神", 
			"神汉", "神漢", "神婆", "大卫教", "大衛教", "阎王", "閻王", "黑白无常", "黑白無常", "牛头马面", "牛頭馬面", "高丽棒子", "高麗棒子", 
			"回回", "蒙古鞑子", "蒙古韃子", "老毛子", "谋杀", "謀殺", "贩毒", "販毒", "赌博", "賭博", "拐卖", "拐賣", "走私", "监狱", "監獄", 
			"先奸后杀", "先奸後殺", "下注", "押大", "押小", "抽头", "抽頭", "坐庄", "坐莊", "赌马", "賭馬", "赌球", "賭球", "老虎机", "老虎機", 
			"筹码", "籌碼", "轮盘赌", "輪盤賭", "安非他命", "大麻", "可卡因", "海洛因", "冰毒", "摇头丸", "搖頭丸", "杜冷丁", "鸦片", "鴉片", 
			"罂粟", "罌粟", "迷幻药", "迷幻藥", "白粉", "嗑药", "嗑藥", "验证码", "驗證碼", "验 证 码", "驗 證 碼", "验证 码", "驗證 碼", 
			"刷元宝", "刷元寶", "广告", "廣告", "邮件", "郵件", "活动", "活動", "通知", "專員", "测试人员", "測試人員", "专员", "專員", "赖昌星", 
			"賴昌星", "哥伦布", "哥倫布", "达芬奇", "達芬奇", "藏青会", "藏青會", "藏妇会", "藏婦會", "台湾岛国", "臺灣島國", "台湾分裂", 
			"臺灣分裂", "西藏分裂", "新疆分裂", "铀", "鈾", "回民吃猪肉", "回民吃豬肉", "烂鸟", "爛鳥", "干到", "幹到", "狗干", "狗幹", "骚B", 
			"騷B", "TEsT", "测试", "測試", "辅助程序", "輔助程式", "运营", "運營", "曾国庆", "曾國慶", "朱鎔基", "李洪治", "恐怖主义", "恐怖主義", 
			"钓鱼岛", "釣魚島", "狗屁", "大便", "撒尿", "屁股", "军妓", "軍妓", "叫床", "妓院", "花柳", "嫖客", "吹萧", "吹蕭", "包皮", "月经", 
			"月經", "日他娘", "狗日的", "性无能", "性無能", "操你奶奶", "阴小撕大", "陰小撕大", "弟大物勃", "以茎至洞", "以莖至洞", "sh!t", 
			"@sshole", "a$$hole", "as$hole", "a$shole", "死GM", "死GD", "干拎娘", "幹拎娘", "你马的", "你馬的", "妳马的", "妳馬的", "他马的", 
			"他馬的", "她妈的", "她媽的", "她马的", "她馬的", "操妳娘", "操你娘", "干妳妈", "幹妳媽", "鸡芭", "雞芭", "干你老母", "幹你老母", 
			"干妳老母", "幹妳老母", "操你老妈", "操你老媽", "操你老母", "塞你老母", "塞你娘", "塞你爸", "塞你公", "塞你母", "塞你老师", "塞你老師", 
			"驶你老母", "駛你老母", "驶你娘", "駛你娘", "驶你爸", "駛你爸", "驶你母", "駛你母", "驶你公", "駛你公", "驶你老师", "駛你老師", 
			"懒叫", "懶叫", "懒教", "懶教", "操你祖宗", "操妳祖宗", "干七八", "幹七八", "靠腰", "靠", "草", "操妳", "我妳老爸", "陷家铲", 
			"陷家鏟", "含捻", "含撚", "食捻屎", "食撚屎", "鸠屎", "鳩屎", "舔西", "食屎", "日你娘", "操你大爷", "操你大爺", "二逼", "笨逼", 
			"别他妈的装", "別他媽的裝", "装逼呢", "裝逼呢", "日你妈啦逼", "日你媽啦逼", "丫头养的", "丫頭養的", "死全家", "狂操你全家", "太监", 
			"太監", "操你全家", "装逼", "裝逼", "你姥", "江core", "董文华", "董文華", "懂文华", "懂文華", "淫毛", "大花B", "大血B", "妈卖妈屁", 
			"媽賣媽屁", "马卖马屁", "馬賣馬屁", "操你妈个B", "操你媽個B", "烂B", "爛B", "不得不内", "不得不內", "比的", "ㄙㄞ你老母", "ㄙㄞ你爸", 
			"ㄙㄞ你妈", "ㄙㄞ你媽", "ㄙㄞ你公", "ㄙㄞ你老师", "ㄙㄞ你老師", "ㄐ掰", "ㄐ巴", "ㄐ八", "蔓ぺ", "暗稲", "管理員", "B博士", "网管", 
			"網管", "ダ", "西藏喇嘛", "shengda", "ㄇㄞ", "他ㄇㄞ", "他ㄇ的", "fosaon", "cctv", "人弹", "人彈", "人民", "人民日报", "人民日報", 
			"人民银行", "人民銀行", "胡锦", "胡錦", "锦涛", "錦濤", "泽民", "澤民", "江泽", "江澤", "■", "◤", "█", "▲", "▂", "◣", "▊", "●", 
			"▄", "▏", "▌", "▕", "▇", "▓", "▎", "▔", "▁", "◥", "▉", "▼", "▃", "◢", "▋", "◆", "▆", "〓", "▍", "鹿鼎", "淘宝", "淘寶", 
			"gamemaster", "台独", "台独分子", "台独分子", "台独万岁", "台联", "台联", "台湾", "台湾岛国", "台湾独立", "台湾独立", "台湾独立", 
			"台湾独立", "台湾分裂", "台湾国", "台湾民国", "台湾民国", "台湾万岁", "台湾万岁", "台湾万岁", "2逼", "610办公室", "a$$hole", 
			"butthole", "B博士", "B博士", "PUSSY", "SHIT", "shit", "死GD", "▁", "▏", "阿不来提?阿不都热西提", "阿不来提阿不都热西提", 
			"阿沛阿旺晋美", "大FA弟子", "干你妈b", "帕巴拉?格列朗杰", "帕巴拉格列朗杰", "司马义铁力瓦尔地", "西藏国", "新疆独立", 
			"司马义?铁力瓦尔地", "阿沛?阿旺晋美", "帕巴拉?格列朗杰", "阿不来提?阿不都热西提", "罗富合", "耿惠昌", "西藏国", "台湾国", 
			"%国民党", "%江%泽%民", "%江%贼%民", "%江%择%民", "%胡%锦%涛", "%胡%紧%掏", "%胡%紧%套", "%朱%容%基", "%朱%容%鸡", 
			"%猪%容%基", "%李%鹏", "%李%岚%清", "%温%家%宝", "%乔%石", "%黄%菊", "%曾%庆%红", "%贾%庆%林", "%王%宝%森", "%董%建%华", 
			"%董%贱%华", "%何%候%华", "%强%卫", "%罗%干", "%骡%干", "%毛%泽%东", "%邓%小%平", "%周%恩%来", "%林%彪", "%江%青", 
			"%管%理%员", "%东%亚%圣战", "%张%朝%陽", "司马义铁力瓦尔地", "阿沛阿旺晋美", "帕巴拉格列朗杰", "阿不来提阿不都热西提", "大FA弟子", 
			"R.O.C", "fanriyouxing", "fanri游行", "抗日fanri", "反日", "14天一广场", "14反日游行", "16日游行", "14点打倒小日本", 
			"14点保卫钓鱼岛", "游行标语", "保护钓鱼岛", "16日文昌路", "16日安康中路", "16日兴安中路", "16日金洲广场", "16日东湖广场", 
			"16日智通", "16日鸿福路口", "16日白鹭洲公园", "16日白鹭洲路", "16日湖滨南路", "16日省人民大会堂", "16日东风广场", "16日鹭江道", 
			"16日武林广场", "16日延安路", "16日延安南路", "16日吴山广场", "16日天府广场", "16日盐市口", "16日长安中路", "16日红星广场", 
			"16日总府路", "16日韦二街", "16日雁塔西路", "16日大雁塔北广场", "16日西藏中路", "16日二七广场", "16日紫金山", "16日人民大道", 
			"16日黄坡北路", "16日南京西路", "16日人民广场", "中联办聚集", "中联办游行", "王琳芳", "七塔寺", "天一广场", "灵桥西", "世界最大的广场", 
			"反日", "反對日", "反对日", "游行", "标语", "口号", "崔光明", "诸葛夕在", "浅爱*~阿来", "抵制日货*剑锋", "抵制日货*靖哥宝力晟电池*", 
			"爱心集团总部", "宝石拌饭", "不断尝试的罪人", "单仁平", "十里河", "14点", "16日", "安康中路", "文昌路", "鸿福路口", "金洲广场", 
			"兴安中路", "白鹭洲公园", "东湖广场", "智通", "鹭江道", "湖滨南路", "白鹭洲路", "武林广场", "省人民大会堂", "东风广场", "吴山广场", 
			"延安南路", "延安路", "总府路", "盐市口", "天府广场", "韦二街", "长安中路", "红星广场", "紫金山", "大雁塔北广场", "雁塔西路", "人民大道", 
			"西藏中路", "南京西路", "黄坡北路", "春熙路香槟广场", "反岛国", "日资超市", "10月16日反日大游行", "共。产。党", "共。產。黨", "系綂", 
			"系綂", "毛澤东", "鄧小平", "江澤民", "胡錦涛", "習進平", "周恩来", "李鵬", "李瑞环", "朱镕基", "溫家宝", "法輪功", "李嵐清", "林彪", 
			"江青", "強衛", "羅干", "董建华", "何厚铧", "賈慶林", "王寶森", "喬石", "黃菊", "李嵐清", "毛泽东", "鄧小平", "江泽民", "胡锦涛", 
			"習近平", "周恩来", "李鹏", "李瑞环", "朱镕基", "溫家宝", "法轮功", "李岚清", "林彪", "江青", "強卫", "羅干", "董建华", "何厚铧", 
			"賈庆林", "王宝森", "喬石", "黃菊", "李岚清", "毛泽東", "鄧小平", "江泽民", "胡锦濤", "習近平", "周恩來", "李鹏", "李瑞環", "朱镕基", 
			"溫家寶", "法轮功", "李岚清", "林彪", "江青", "強卫", "羅干", "董建華", "何厚鏵", "賈庆林", "王宝森", "喬石", "黃菊", "李岚清", 
			"毛澤東", "邓小平", "江澤民", "胡錦濤", "习進平", "周恩來", "李鵬", "李瑞環", "朱镕基", "温家寶", "法輪功", "李嵐清", "林彪", "江青", 
			"强衛", "罗干", "董建華", "何厚鏵", "贾慶林", "王寶森", "乔石", "黄菊", "李嵐清", "毛泽東", "邓小平", "江泽民", "胡锦濤", "习近平", 
			"周恩來", "李鹏", "李瑞環", "朱镕基", "温家寶", "法轮功", "李岚清", "林彪", "江青", "强卫", "罗干", "董建華", "何厚鏵", "贾庆林", 
			"王宝森", "乔石", "黄菊", "李岚清", "毛澤东", "邓小平", "江澤民", "胡錦涛", "习進平", "周恩来", "李鵬", "李瑞环", "朱镕基", "温家宝", 
			"法輪功", "李嵐清", "林彪", "江青", "强衛", "罗干", "董建华", "何厚铧", "贾慶林", "王寶森", "乔石", "黄菊", "李嵐清", "王立军", 
			"陈希同", "点球达人", "点球大人", "屁眼", "乱伦", "群p", "麻痹", "麻 痹", "干", "阴道", "www.5a5a5a.com", "带路党", "molihua", 
			"茉莉花事件", "茉莉花", "100%包中", "12次下跪", "18岁以下勿看", "18岁以下勿入看", "1夜情", "27军", "27军军长", "3肖中特", 
			"54式", "581199", "6合采", "6合彩", "6合彩图", "6和采", "6和彩", "630车祸", "64式", "6合", "6和", "77式", "92式", "97爱", 
			"97色色", "97式", "97式防暴枪", "AV出售", "AV电影", "AV女", "AV女优", "A级", "A片", "a片网", "bt成人", "b好痒", "b穴", "b痒", 
			"cosplay", "dafa", "e夜情", "e夜温情", "falun", "falundafa", "GCT工程硕士", "go-vern-ment", "Government", "g情", "g情图片", 
			"g情网站", "H电影", "H片", "H图", "H站", "jiqingshaofu", "j巴", "j吧", "KCQsf的朋友", "ktv公主", "K粉", "mir一条龙", "mm穴", 
			"Party", "PK黑社会", "PPK", "PX项目", "SF传奇", "SF传世", "SF劲舞", "SF劲舞团", "SF巨人", "SF魔兽", "SF魔域", "SF奇迹", "SF盛大", 
			"SF一条龙", "SF赚钱", "sex", "SF网站定做", "SM虐待", "todaynic", "VIP伴游", "vip公主", "WP证书", "x伴侣", "yindi", "yinshui", 
			"yin部", "yin道", "yin毛", "y蒂", "y户", "y茎", "zhuanfalu", "【③肖中特】", "【内部单双】", "↑单双王", "单双王", "③肖中特", 
			"阿兵哥言语录", "阿里布达年代记", "爱神之传奇", "爱液", "瑷液", "安定片", "安眠", "安眠药", "按摩小姐", "八背飞凫", "八奶", "罢餐", 
			"罢吃", "罢饭", "罢食", "白小姐", "百家乐", "办?〓", "办理文凭", "办理真实", "办理证件", "办证", "伴游私人", "包房公主", "包厢公主", 
			"保钓", "暴乱", "爆乳", "北京洋妞", "北京异", "被人干", "本拉登", "屄儿", "屄裏", "屄友", "逼好痒", "逼毛", "逼穴", "逼痒", "毕业证书", 
			"冰毒", "病毒营销", "波波", "波动少女", "波佳达", "勃朗宁", "勃朗宁微型", "博白县", "博彩", "不良少女日记", "部巡查", "财税代理", 
			"财税有限", "彩公司↑", "彩公司", "彩开", "彩免费一码中特", "彩票机", "彩特", "彩曾", "彩资料", "沧澜曲", "藏春阁", "藏独", "操逼", 
			"操比", "操你妈", "操我", "操小逼", "操穴", "肏屄", "肏干", "肏她", "肏妹妹", "肏妳", "肏娘", "肏破", "肏入", "肏死", "肏我", "肏穴", 
			"肏这", "插爆", "插逼", "插的好舒服", "插的好舒适", "插肛", "插进来", "插进你的下面", "插进你下面", "插进穴", "插妹妹", "插你的下面", 
			"插弄", "插女", "插肉", "插入穴", "插穴", "查手机", "朝里有人好作官", "潮吹", "陈海石", "陈良宇罢官", "成人", "成人bt", "成人导航", 
			"成人电影", "成人電影", "成人激情", "成人俱乐部", "成人卡通", "成人聊天室", "成人论坛", "成人漫画", "成人配色", "成人片", "成人频道", 
			"成人社区", "成人社區", "成人视频", "成人视频聊天", "成人图库", "成人图片", "成人网", "成人网站", "成人卫星频道", "成人文学", 
			"成人午夜场", "成人小电影", "成人小说", "成人影视", "成人影院", "成人在线", "成人在线电影", "成人站", "吃角子老虎", "赤裸", "抽插", 
			"抽捣", "抽弄", "抽送", "臭作", "出墙红杏", "出售AV", "出售处男", "出售处女", "出售假币", "出售美女", "出售妹妹", "出售枪支", 
			"出售手枪", "处男出售", "处女", "处女出售", "处女地", "处女穴", "處女", "處女膜", "传奇sfQQ", "传奇sf开服", "传奇sf制作", 
			"传奇sf制作开区", "传奇SF", "传奇私服", "传奇SF发布", "传奇SF怀旧", "传奇SF开区", "传奇销售", "传奇一条龙", "传奇一条龙都包括", 
			"传奇游戏一条龙", "传世SF", "传世私服", "创世之子猎艳之旅", "吹箫", "春宫图", "春宵", "春药", "粗大的玩意", "崔英杰", "催情药", "达赖", 
			"打KING", "打倒", "打飞机", "打炮", "大jj", "大法", "大法弟子", "大纪元", "大紀元", "大揭露", "大陆当局", "大陆当权者", "大陆独裁者", 
			"大陆官员", "大奶mm", "大腿内侧", "大学骚乱", "大学艳遇", "大学艳遇史", "大游行", "代办", "代开", "代开发票", "代考", "代考建造师", 
			"代考网", "代考业务", "代理报关", "代理申报职称", "代理审报", "代注", "戴安娜", "戴海静", "单发猎狗", "单管猎枪", "单管五连发", 
			"单管五连发猎枪", "单双管平式猎枪", "单双王影视传媒", "党代", "盗版", "盗电", "盗窃", "盗取", "道人", "道县公安", "等你插", "邓小平", 
			"抵制家乐福", "抵制日货", "帝国之梦", "第十六次代表", "第十六屆", "第十六届", "第拾陆届", "第一次破处", "点对点裸聊", "电车之狼", "电狗", 
			"电影色情", "电子地磅解码器", "调情", "丁香社区", "丁香五月天", "顶得好深", "定位器", "东北风情熟女之惑", "东突", "动乱", "動乱", "豆蔻", 
			"逗肛", "逗乳", "毒米", "毒品", "赌博", "赌博系统", "赌场", "赌城", "赌钱", "赌球", "赌骰子", "短信猫", "短信群发器", "对日强硬", 
			"多党执政", "多美康", "多美康安定片", "多夜情", "恶搞晚会", "二奶", "二奶大奖赛", "二奶大赛", "二十次", "二十大", "发财二码", "发浪", 
			"发情", "发骚", "發票", "法lun功", "法轮", "法轮大法", "法轮功", "法輪功", "反动", "反动2", "反革命", "反共", "反华", "反右题材", 
			"反政府", "反中游行", "方法◢", "防暴枪", "仿54", "仿64", "仿六四", "仿五四", "仿真假钞", "仿真枪", "放入春药", "非标枪械", "肥东交警", 
			"肥穴", "分裂国家", "分数修改", "粉红小b", "粉红小逼", "丰满坚挺", "丰乳肥臀", "丰韵少妇", "风尘劫", "风骚", "风骚侍女", "风月大陆", 
			"疯狂盗窃", "凤反展翅", "凤抬头", "凤啄水", "夫妇乐园", "夫妻友论坛", "肤白胸大", "扶不起的阿斗", "服务密码定位", "复制手机", "富婆包我", 
			"富人与农民工", "干柴烈火", "干你娘", "敢坐飞机吗", "赣江学院", "肛插", "肛交", "肛恋", "高潮", "高干子弟", "高干子女", "高级伴游", 
			"高级服务生", "高级职称评审", "高树三姐妹", "高樹三姐妹", "高校暴乱", "高校群体事件", "高校骚乱", "高薪服务人员", "高薪服务生", "高薪日结", 
			"高莺莺", "睪丸", "搞个处女", "哥的jj", "哥哥兼职", "各种ZJ", "各种枪", "工字牌气狗", "公安", "公安部巡查", "公关兼职", "公关男", 
			"公关女", "公关小姐", "公关夜总会", "公关坐台", "公务员", "公务员的工资", "公务员调资", "公务员工资", "公主ktv", "公主包厢", "攻击党政", 
			"供应猎枪", "共产党", "共产主义", "共铲党", "够鳋", "古方迷香", "股市民谣", "官逼民反", "官商勾结", "官员", "广安第二人民医院", "广东王", 
			"龟缝", "龜頭", "鬼村", "国际足坛五大", "国家领导人", "国家领导人保镖", "国民党", "嗨妹", "嗨药", "海盗的悠闲生活", "海乐神", "酣乐欣", 
			"含鸡鸡", "韩国身份证", "号码定位", "合采开奖", "合彩", "合彩开奖", "和采开奖", "和彩开奖", "和奸成瘾", "黑社会", "黑天使", "黑星女侠", 
			"黑窑奴役", "狠肏", "红wy", "红灯区", "红海湾", "红楼绮梦", "后面插", "胡紧掏", "胡锦涛", "胡鍧?***=**", "胡景涛", "胡新宇", "胡耀", 
			"胡主席", "虎牌猎狗", "虎头牌双管平式", "护士的穴", "滑腻", "换妻", "皇冠國際", "皇冠开户", "黃色小電影", "黄片", "黄色", "黄色电影", 
			"黄色激情", "黄色免费电影", "黄色片", "黄色书刊", "黄色图片", "黄色网", "黄色小电影", "黄色小说", "黄色照片", "黄小说", "黄站", "簧片", 
			"挥发型迷药", "会计从业资格", "会计上岗证", "會陰", "昏药", "混蛋神风流史", "火爆SF传奇", "火爆私服传奇", "火药制作", "机上分器", "鸡巴", 
			"鸡吧", "激情", "激情成人", "激情短片", "激情黄色", "激情聊天", "激情视频", "激情視頻", "激情图片", "激情网站", "激情文学", "激情文學", 
			"激情小电影", "激情小说", "激情秀", "激情淫", "激情诱惑", "激情在线", "雞八", "雞巴", "雞雞", "级片", "极景", "极品穴", "计生风暴", 
			"纪股票市场五卅惨案", "妓女", "济南建设路", "佳静安定片", "甲基苯丙胺", "假币", "假钞", "假钱", "奸淫", "坚挺丰满的双峰", "兼职的妹妹", 
			"兼职哥哥", "兼职公关", "兼职美女", "兼职妹妹", "监理工程师证", "监听", "监听卡", "监听器", "监听王", "建造师证", "建筑师证", "践踏中国女性", 
			"江湖淫娘", "江山美人志", "江氏", "江西传奇sf", "江西田园置业集团", "江泽民", "江主席", "疆独", "蒋彦永", "交换夫妻", "交奸", "交警", 
			"娇喘", "娇吟", "狡猾的风水相师", "搅珠", "叫床", "她的mm", "姐的穴", "姐开苞", "姐穴", "金伯帆", "金伯帆崔英杰", "金鳞岂是池中物", 
			"金麟岂是池中物", "紧窄", "锦涛", "劲舞SF", "劲舞私服", "劲舞团SF", "劲舞团私服", "进口猎狗", "禁断少女", "禁片", "禁区", "禁书", "茎精", 
			"精液", "警察", "靓穴", "九评", "就爱色", "就去爱", "就去播播", "就去干", "就去色色", "菊花洞", "菊花蕾", "菊花穴", "菊穴", "巨波", 
			"巨额骗储", "巨人SF", "巨人私服", "巨乳", "军长", "军长发威", "军火", "军火价格", "军枪", "军用", "军用54", "军用64", "军用77式", 
			"军用M92式", "军用狗狗", "军用手狗", "开SF", "开SF做游戏", "开彩", "开服一条龙qq", "开私服", "开私服时", "考前答案", "考试答案", 
			"考研答案", "考中答案", "科技精英遇难", "嗑药", "抠b", "抠逼", "口活", "口技", "口交", "口鉸", "口头检查", "快餐美女", "快餐小姐", "狂操", 
			"狂插", "狂风暴雨", "狂穴", "狅操", "拉登", "拉登说中国", "拉凳", "拦截器", "狼友", "狼友俱乐部", "浪叫", "浪妻", "浪穴", "浪淫", "老虎机", 
			"老师的穴", "老师穴", "雷明登来复枪", "雷鸣登", "累积大奖", "黎阳平", "黎阳评", "礼品机", "李宏志", "李洪志", "李沛瑶", "李鹏", "力月西", 
			"立式猎枪", "立信代理", "俪影蝎心", "连线机", "联通通话清单", "梁保华", "两乳之间", "两性狂情", "两性乐园", "两性生活", "两性私语", "两性屋", 
			"两性淫乱", "亮穴", "猎狗", "猎枪", "猎枪子弹", "溜冰", "刘全喜", "流了好多的水", "流了好多水", "流氓无产者", "流血事件", "劉奇葆", "六合采", 
			"六合彩", "六合彩图", "六合彩开", "六合彩信", "六合采开", "六合采开奖", "六合彩开奖", "六和采", "六和彩", "六和采开", "六和采开奖", 
			"六和彩开", "六和彩开奖", "六合", "六合采网", "六合彩1", "六合彩网", "六和采网", "六和彩网", "六九体位", "六决不", "六码", "六奶", "六四", 
			"六四母亲", "六四事件", "六四屠城", "六四屠杀", "六四学潮", "六四血案", "六四政变", "六四之", "露逼", "露穴", "卢跃刚", "卵蛋", "乱伦", 
			"乱伦熟女", "乱淫", "亂倫", "伦理片", "轮奸", "轮盘机", "裸聊", "裸聊合法", "裸陪", "裸体", "裸体写真", "裸體", "裸网", "裸照", "骆冰淫传", 
			"妈穴", "麻古", "麻果", "麻醉钢枪", "麻醉酒", "麻醉枪", "麻醉药", "麻醉乙醚", "马加爵", "码中特", "码中心", "码主", "码主論壇", "码庄", 
			"买春堂", "买码", "买卖枪", "买卖枪支", "买枪", "卖逼", "卖比", "卖码", "卖枪", "卖骚", "卖淫", "满床春色", "毛都露出", "毛片", "毛穴", 
			"毛爷爷复活", "毛一鲜", "毛泽东", "毛泽东复活", "毛主席", "毛主席复活", "玫瑰园", "美屄", "美国凯德", "美国之音", "美女按摩", "美女出售", 
			"美女护陪", "美女会所", "美女兼职", "美女快餐", "美女裸体", "美女全套", "美女上门", "美女脱衣", "美少妇的哀羞", "美少女", "美腿", "美穴", 
			"妹的服务", "妹开苞", "妹妹出售", "妹妹的屄", "妹妹穴", "猛操", "猛插", "猛料", "蒙汗", "蒙汗药", "蒙汗药粉", "梦中的女孩", "迷幻喷雾", 
			"迷幻香烟", "迷昏药", "迷魂", "迷魂药", "迷奸", "迷奸药", "迷歼药", "迷情", "迷药", "秘部", "秘處", "秘唇", "秘肉", "密码破解", "密穴", 
			"蜜唇", "蜜洞", "蜜壶", "蜜穴", "免费a片", "灭绝罪", "民警当副院长", "民为法执", "民运", "民运分子", "明慧", "摸奶", "摸胸", "模拟机", 
			"魔兽SF", "魔兽私服", "魔域SF", "魔域私服", "内部单双", "内射", "奶子", "男公关", "男体图片", "男性服务", "南京630", "南京大屠杀", 
			"南京大学法学院", "嫩b", "嫩屄", "嫩逼", "嫩穴", "你敢上吗", "牛皮弹带", "弄穴", "奴事件", "奴役童工", "女ds", "女孩上门", "女模招聘", 
			"女男出售", "女人出售", "女人的胸男人为什么喜欢摸", "女人穴", "女上门", "女死囚", "女特服", "女体", "女体图片", "女性服务", "女优", "女友坊", 
			"虐恋", "欧美色图", "歐美bt", "拍肩粉", "拍肩神药", "牌九", "盘古乐队", "炮片", "炮图", "陪护私人", "陪裸", "喷潮", "喷尿", "喷沙枪", 
			"喷雾型迷药", "喷血", "屁穴", "屁眼", "嫖娼", "聘女ds", "平码", "破处", "破瓜之", "破解", "破解密码", "七奶", "期货从业资格", "期开奖↑", 
			"期现场直播↑", "欺骗股民", "奇迹SF", "奇迹私服", "起.◤", "气狗", "气枪", "汽车爆炸案", "汽车解码器", "汽车拦截器", "千岛湖之旅", "枪决女犯", 
			"枪决现场", "枪模", "枪淫少妇", "枪油", "枪支", "枪支弹药", "枪支等违禁品", "强j", "强奸", "强姦", "强效失意药", "强硬发言", "窃听", 
			"窃听器", "窃听器材", "亲jj", "亲蛋蛋", "亲共行动", "亲吻蛋蛋", "秦青的幸福生活", "清华网管", "情感陪护", "情色", "情色论坛", "情色贴图", 
			"情色图片", "情色网", "情色文学", "情色小说", "情色影片", "情欲", "求救遭拒", "全套服务", "全套美女", "群奸", "群交", "群体流血", "群体事件", 
			"绕过封锁", "人民报", "人妻", "人妻小说", "人权圣火", "人体艺术", "仁寿警方", "任你淫", "日本毒大米", "日本毒米", "日本小泉", "日批", "蹂躏", 
			"肉棒", "肉屄", "肉洞", "肉缝", "肉根", "肉棍", "肉壶", "肉击", "肉茎", "肉具", "肉门", "肉丘", "肉圈", "肉体交融", "肉臀", "肉穴", "肉芽", 
			"乳fan", "乳房", "乳交", "乳球", "乳首", "乳晕", "赛马会", "三挫仑", "三级", "三级片", "三角牌子弹", "三句硬话", "三奶", "三陪", "三肖", 
			"三鱼比目", "三唑仑", "搔穴", "骚屄", "骚逼", "骚比", "骚婊", "骚货", "骚姐姐", "骚浪", "骚妹", "骚水", "骚穴", "骚痒", "骚姊姊", "騷逼", 
			"騷穴", "色电影", "色界论坛", "色空寺", "色情", "色情导航", "色情电影", "色情服务", "色情六月天", "色情论坛", "色情网站", "色情五月天", 
			"色情小电影", "色情小说", "色情影视", "色情自拍", "色色", "色图", "色图亚洲", "色屋图片", "色性", "色性社区", "色淫", "色友", "色诱", "色欲", 
			"杀黑庄", "杀猪粉", "杀庄", "杀庄一肖", "山不过来", "山西黑砖窑", "山西洪洞", "汕頭頻傳擄童割器官", "汕尾事件", "商务陪伴", "商务陪护", 
			"商务陪游", "商務伴游", "上海交警", "上海走私", "上门女", "少儿勿入", "少妇白洁", "少妇熟女", "少妇穴", "少年阿宾", "少女高潮", "少爷坐台", 
			"舌头添", "舌头舔", "舌战法庭", "射出来", "射精", "射乳", "涉毒", "涉黄", "涉枪", "身份证生成", "身份证生成器", "神雕外传之郭襄", "沈阳公安", 
			"升达", "升达毕业证", "生成身份证", "声色场所", "声优", "绳虐", "盛大SF", "盛大私服", "失身", "湿穴", "十八大", "十八山羊对树", "十景缎", 
			"十九大", "十临坛竹", "十六大", "十七大", "視頻表演", "手狗", "手机定", "手机复制", "手机跟", "手机监", "手机密码破", "手机窃", "手机窃听器", 
			"手枪", "手淫", "兽交", "售枪", "熟女俱乐部", "双管立式猎枪", "双管猎枪", "双腿叉开", "双腿间的禁地", "双鞋的故事", "双性恋", "爽电影", 
			"爽片", "水晶冰凤", "税务公司", "睡着的武神", "私服传奇", "私服传世", "私服架设", "私服劲舞", "私服劲舞团", "私服巨人", "私服开区", "私服魔兽", 
			"私服魔域", "私服奇迹", "私服盛大", "私服一条龙", "私服", "私服网站", "私服网站定做", "私服赚钱", "私密处", "私人伴游", "私人陪护", "死亡笔记", 
			"死刑过程", "死刑枪毙", "四海龙女", "四六级考题", "四奶", "四我周", "四肖一码", "松花江污染", "苏东解体", "他妈的", "台独", "台湾", "台湾身份证", 
			"台湾性虎", "太王四神记", "唐人", "唐人电视台", "逃亡艳旅", "套弄", "套牌", "套图", "套现", "特码刮刮卡", "特码", "提供小姐", "替考", "天安门", 
			"天安门事件", "天鹅之旅", "天灭中共", "天浴", "天葬", "添逼", "添你下面", "添阴", "舔xue", "舔逼", "舔便", "舔遍", "舔肛", "舔花苞", "舔奶", 
			"舔弄", "舔批", "舔舐", "舔吮", "舔下面", "舔穴", "舔阴", "厅房公主", "听器", "通话记录查询", "同性服务", "同性恋吧", "同淫", "同志服务", 
			"童奴工", "痛批政法委", "偷电", "偷窥", "偷拍", "投毒杀人", "投注", "透视", "透视眼镜", "凸点装", "秃鹰", "突破封锁", "退党", "臀洞", "臀沟", 
			"臀孔", "臀丘", "脱台", "外挂", "外海军火出售", "萬人暴", "王毓彬", "王子淫传", "网监", "网友自拍", "往事追忆录", "尾行", "卫星锅", "卫星接收器", 
			"卫星器", "卫星遭黑客攻击", "卫星追踪", "温家保", "温家堡", "温切斯特", "我包富婆", "我操", "我的性启蒙老师", "我周容", "无病毒无木马", 
			"无毒无马", "无界", "无界浏览", "无界浏览器", "无码", "无码片", "无碼", "無碼", "五奶", "五奶小青", "五四", "午夜激情", "武警", 
			"武警部队高级军官（叶剑英侄子）", "西藏暴动", "西藏独立", "西藏天葬", "吸食", "吸舔", "下面的水", "厦门PX", "厦门大游行", "先烈的电话", 
			"现代艳帝传奇", "限制级", "限制片", "相奸", "香港6合", "香港6合彩", "香港6和", "香港六合", "香港六合彩", "香港六和", "香港GHB水", "香港六", 
			"香港六合采", "香港六和采", "香港六和彩", "香港马会", "香港万信公司总裁（叶选平之子）", "香舌", "香烟批发", "想不到的黑幕", "销魂", "小jj", 
			"小屄", "小电影", "小洞", "小姐快餐", "小姐招募", "小姐招聘", "小姐招收", "小姐坐台", "小口径步枪", "小灵通通话清单", "小平", "小泉恶搞", 
			"小穴", "小姨子穴", "肖中特", "校花沉沦记", "校園文學", "邪恶的党", "写真", "泄题", "蟹骰", "新KCQSF", "新疆独立", "新疆分裂主义", "新生网", 
			"新诗年鉴", "新唐人", "信号复制器", "信号干扰器", "信号拦截器", "信用卡套现", "星光伴我淫", "刑警", "性爱", "性爱电影", "性爱教育", "性爱日记", 
			"性爱网", "性爱文学", "性愛", "性吧", "性伴侣", "性电影", "性服务", "性服务工作者", "性感", "性高潮", "性虎", "性交", "性教官", "性开放的", 
			"性开放俱乐部", "性奴", "性奴营", "性虐待", "性启蒙老师", "性器", "性色", "性色社区", "性事", "性学教授", "性游戏", "性友谊", "性欲", "性欲泛滥", 
			"性欲较强", "徐和柴学友", "穴洞", "穴口", "穴里", "穴前庭", "穴肉", "穴穴", "穴淫", "学生暴动", "学生与警察", "学校内部档案", "学运", "学运分子", 
			"血腥图片", "鸭子", "亚洲色图", "亞洲bt", "亞洲圖區", "艳狐软件", "艳门照", "艳情电影", "艳舞", "艳欲", "艳照门", "阳精", "阳具", "阳物", 
			"杨林", "杨元元", "摇头丸", "遥想当年春衫薄", "野外激情", "叶倩彤", "夜场兼职", "夜场女模特", "夜场招聘", "夜场直招", "夜激情", "夜情", 
			"夜总会公关", "夜总会模特", "夜总会招聘", "葉倩彤", "一安士海洛", "一波中特", "一蚕缠", "一卡多号", "一码中特", "一四我", "一条龙SF", 
			"一条龙私服", "一肖彩经", "一肖新", "一肖中特", "一夜激情", "一夜情", "医师资格证", "医用乙醚", "移动通话清单", "倚天屠龙别记", "阴chun", 
			"阴dao", "阴di", "阴壁", "阴部", "阴纯", "阴唇", "阴道", "阴蒂", "阴阜", "阴核", "阴户", "阴护", "阴茎", "阴毛", "阴丘", "阴水", "阴穴", 
			"陰部", "陰唇", "陰道", "陰蒂", "陰核", "陰戶", "陰户", "陰茎", "陰莖", "陰毛", "陰穴", "婬水", "淫b", "淫暴", "淫屄", "淫逼", "淫传", "淫唇", 
			"淫荡", "淫荡妈", "淫荡妹妹", "淫荡少妇", "淫荡娃娃", "淫蕩少婦", "淫蕩丗家", "淫蕩孕婦", "淫道", "淫电影", "淫洞", "淫妇", "淫棍", "淫秽词语", 
			"淫奸", "淫间道", "淫叫", "淫浪", "淫乱", "淫乱电影", "淫亂", "淫美贴图", "淫妹", "淫靡", "淫民", "淫魔舞会", "淫男", "淫娘", "淫女", "淫虐", 
			"淫片", "淫妻", "淫情女教师", "淫情贴图", "淫色", "淫色网站", "淫声", "淫兽", "淫兽学园", "淫术炼金士", "淫水", "淫贴图", "淫图", "淫臀", 
			"淫穴", "淫液", "淫阴", "淫影", "淫影片", "淫影院", "淫欲", "淫汁", "隐私", "印章", "莹穴", "赢钱", "油田总部", "游行", "有码片", "有碼", "幼b", 
			"幼逼", "幼交", "幼女", "幼穴", "幼幼诱女", "诱惑电影", "诱惑视频", "诱奸", "诱人双峰", "娱乐城诚聘", "娱乐城招聘", "玉杵捣花径", "玉女吹箫", 
			"玉蒲团", "玉穴", "欲生欲死", "欲望", "欲仙欲死", "愈快乐愈堕落", "援交", "远程偷拍", "云雨图", "遭警察殴打", "造价工程师证", "泽东", "泽民", 
			"曾道人内", "曾道人内部", "曾道人", "张大权", "张开双腿", "张小平", "招募小姐", "招女ds", "招女模", "招聘av", "招聘公主", "招聘兼职美女", 
			"招聘模特", "招聘女模", "招聘小姐", "招聘坐台少爷", "招聘坐台小姐", "招收小姐", "招坐台少爷", "招坐台小姐", "赵紫阳", "趙紫陽", "这年头就这样", 
			"针对台湾", "针孔摄像机", "侦探设备", "真善忍", "镇压学生", "证件办理", "证券从业资格", "证书办理", "政府", "支持台湾", "执业药师", "执业医师", 
			"执业证书", "智能H3", "智能Ｈ３", "中高级会计师", "中共", "中共当局", "中共独枭", "中共监狱", "中共警察", "中共流氓特务", "中共流氓政府", 
			"中共流氓政权", "中共媒体", "中共迫害", "中共特务组织", "中共网特", "中共政权", "中共专制", "中国共产党亡", "中国军用运输机", 
			"中国人都在上的四大当", "中国太子党", "中国太子党大全", "中级会计职称", "中央军委", "中原油田", "重题工", "周容重", "朱蒙", "朱镕基", 
			"注册备案资料", "专项整治", "专业SF一条龙", "专业传奇一条龙", "专业税务", "专制", "转法轮", "赚钱SF", "赚钱私服", "追踪手机", "子弹", 
			"子女任职名单", "紫阳", "自拍区", "自杀", "自杀手册", "自杀指南", "自慰", "自由门", "自由亚州", "自制枪", "自制手枪", "总统的讲话", "走光", 
			"阻无通畅", "最牛钉子户", "最新黄站", "最淫官员", "作爱", "作弊", "作弊器", "坐台公关", "坐台少爷", "坐台小姐", "座机通话清单", "做ai", "做爱", 
			"做愛", "做鸡", "做要带套", "模特兼职上门", "手机定位", "手机追踪", "监视通话记录", "监视通话", "截获短信内容", "截获短信", "监控手机", 
			"特洛伊科技", "手机监控", "水宜生", "全自动狙击步", "狙击步", "枪/支", "麻醉迷魂迷情", "迷魂迷情", "迷情迷魂", "单双管猎/枪", "单双管猎", 
			"麻醉/枪", "步/猎/枪", "各式气/枪", "军用手/枪", "台版温切斯特", "正宗美国秃鹰", "美国秃鹰", "军用手", "针剂麻醉弹", "针剂麻醉", 
			"来福六连发猎/枪", "来福六连发猎", "猎/枪", "来福六连", "弹带", "枪包", "弹夹", "远程瞄准器", "85式", "86式", "87式", "88式", "来福枪", 
			"来福", "手机显任意号", "枪", "日你妈", "fuck", "chat.qingse.org", "spaces.live", "hx516", "www.hx516", "v8v", "医考通", "ikoton", 
			"www.ikoton", "《新西部》", "newwestchina", "34796315", "wzailv", "yaomf", "吴邦国", "温家宝", "贾庆林", "李长春", "习近平", "李克强", 
			"贺国强", "周永康", "弓虽", "女干", "操尼妈", "女马", "日逼", "0网站", "1090tv", "10jil", "116114", "139fa.cn", "139service", "163fn.com", 
			"189邮箱", "18禁", "18岁以下勿入", "1o6222", "1反对派", "1犯", "2009qa.cn", "2009qu.cn", "21世纪中国基金会", "2c8", "3P", "400-6067-588", 
			"4P", "4级片", "51qqx.cn", "5taobao.biz", "6-4tianwang", "6.4运动", "64惨案", "64惨剧", "64事件", "64学潮", "64学生运动", "64运动", 
			"81386360", "9惨案", "9惨剧", "9学生运动", "AV片", "A级片", "B 样", "B样", "CDMA", "ChinaNet", "Erotica", "FLG", "Fa Lun Gong", 
			"FaLunGong", "Fa轮功", "Free Tibet", "GCD", "G点高潮", "H动漫", "H漫画", "MAKELOVE", "MM香唇玉体", "P眼", "SM", "Slut", "UltraSurf", 
			"WAP", "WWW", "XXX", "X夜激情", "are under", "asiangirl", "av", "avxiu", "awoodong", "a圖", "bang", "bbagoori", "bbagury", "bigbowl", 
			"bignews", "bitch", "blowjob", "boxun", "bunsec", "bunsek", "byuntae", "c2joy", "cashfiesta", "china", "chinaliberal", "chinamobile", 
			"chinamz", "chinese", "chinesenewsnet", "clit", "cnd", "com-idc.com", "condom", "creaders", "dajiyuan", "dfdz", "dildo", "dpp", "easyown", 
			"erotic", "f l g", "fa lun", "fa 轮", "falu", "fanta", "fanta dream", "fa轮", "freechina", "freedom", "freenet", "fucking women", "gang", 
			"gangbang", "gangshaq", "gay", "gift", "g片", "haduri", "hardcore", "help", "hentai", "hjhjw.cn", "hongzhi", "hrichina", "huanet", 
			"hypermart.net", "incest", "jiangdongriji", "j女", "kefu", "kgirls", "kmovie", "l06222", "lesbian", "lihongzhi", "live10tv", "live69tv", 
			"m-zone", "making", "minghui", "minghuinews", "mobile", "molca", "mzone", "nacb", "naive", "nipple", "nmis", "nude", "oralsex", "orgysex", 
			"paper64", "peacehall", "penis", "playboy", "playbozi", "pleybog", "pleyboy", "porn", "pussy", "qian618.cn", "q奸", "rape", "realxx", 
			"renminbao", "renmingbao", "rfa", "safeweb", "semen", "service", "shaq", "shit", "simple", "softcore", "sorasex", "striptease", "svdc", 
			"taip", "taobao5.biz", "the3feel", "tibetalk", "triangle", "triangleboy", "txsl.org", "unixbox", "ustibet", "vagina", "vip", "vip_qq", 
			"voa", "voachinese", "voyeur", "wangce", "webxxx", "wstaiji", "xinsheng", "xydwj", "yh226.cn", "yuming", "zceqq.cn", "zhengjian", 
			"zhengjianwang", "zhenshanren", "zhuanfalun", "呂秀蓮", "姦污", "姦淫", "屄", "屌西", "幹你娘", "幹炮", "ＦｕｃΚ", "獨立臺灣", "獸交", "阿扁", 
			"阿娇", "爱的种子", "暗香夜", "奥姆真理教", "八老", "巴赫", "白鸽票", "白立朴", "白梦", "白皮书", "包皮", "报禁", "暴动", "暴奶", "暴乳", "暴政", 
			"鲍戈", "鲍彤", "爆浆", "北大三角地", "北大三角地论坛", "北韩", "北京当局", "北京之春", "北美自由论坛", "泵波拿", "逼样", "避孕套", "波霸", 
			"波霸美腿", "波女", "博讯", "博讯网", "踩江", "彩民", "菜市口交", "蔡崇国", "藏旗", "藏青会", "操屄", "操蛋", "操过", "操烂", "操你", "操他", 
			"操她", "曹长青", "曹刚川", "草逼", "草你妈", "草你吗", "草死", "草他", "草她", "插你", "柴玲", "常劲", "长舌象", "超级性虐", "车仑", "陈炳基", 
			"陈冠希", "陈军", "陈蒙", "陈破空", "陈水扁", "陈希同", "陈小同", "陈宣良", "陈一咨", "陈一谘", "陈总统", "撑粤语", "成人交友", "成人书库", 
			"成人图", "成人用品", "程凯", "程铁军", "程真", "诚聘", "痴汉是犯罪", "持不同政见", "迟浩田", "赤匪", "赤化", "赤裸裸", "赤身肉搏", "冲浪赚", 
			"臭逼", "出卖", "出售假钞", "雏妓", "处女膜", "处女终结者", "床上猛男", "吹气娃娃", "春夏自由论坛", "粗口歌", "促销", "篡党", "催情", "打倒共产党", 
			"打倒中共", "打砸抢烧", "大b", "大逼", "大比", "大参考", "大法大福", "大法洪传", "大法轮", "大花逼", "大鸡巴", "大纪元新闻网", "大纪园", "大家论坛", 
			"大奶妹", "大史", "大史记", "大史纪", "大圆满", "大中国论坛", "大中华论坛", "大众真人真事", "戴相龙", "代办证件", "代开安装发票", "代开餐饮发票", 
			"代开地税发票", "代开服务发票", "代开广告发票", "代开国税发票", "代开建筑发票", "代开普通发票", "代开商品发票", "代开维修发票", "代开运输发票", 
			"代开租赁发票", "弹劾", "党禁", "党内分裂", "荡妇", "登辉", "邓派", "邓笑贫", "迪里夏提", "地下教会", "地下刊物", "地下钱庄", "第四代", "弟子", 
			"电话", "电视流氓", "电信", "钓鱼岛", "丁关根", "丁元", "丁子霖", "东北独立", "东方红时空", "东方时空", "东京g点", "东南西北论谈", "东社", 
			"东土耳其斯坦", "东西南北论坛", "毒品成瘾", "独裁", "独裁1", "独夫", "独立台湾", "独立台湾会", "堵截", "杜智富", "多党", "多维", "俄国", "二B", 
			"二逼", "发抡", "发抡功", "发轮", "发伦", "发伦工", "发伦功", "发论", "发论功", "发论公", "发正念", "法*功", "法lun", "法功", "法抡", "法抡功", 
			"法轮佛法", "法伦", "法仑", "法论", "法身", "法十轮十功", "法网恢恢", "法正乾坤", "法正人间", "法谪", "法谪功", "法愣", "番摊", "反封锁", 
			"反封锁技术", "反腐败论坛", "反攻", "反攻大陆", "反国家", "反雷达测速", "反人类", "反社会", "芳穴", "方励之", "方舟子", "放贷款", "放下生死", 
			"飞扬论坛", "废除劳教签名", "费良勇", "分家在", "分裂", "粉饰太平", "粉穴", "丰胸翘臀", "封从德", "封杀", "风雨神州", "风雨神州论坛", "冯东海", 
			"冯素英", "佛展千手法", "复仇", "傅申奇", "傅志寰", "付申奇", "富贵三公", "干死你", "感情陪护", "赣江学院暴动", "肛门", "高官", "高利贷", 
			"高利息贷款", "高文谦", "高息贷款", "高薪养廉", "高瞻", "高自联", "搞你", "歌功颂德", "戈扬", "鸽派", "革命", "个人崇拜", "工力", "工自联", 
			"功法", "公关", "共慘黨", "共惨党", "共产", "共产极权", "共产王朝", "共产无赖", "共产专制", "共党", "共匪", "共狗", "共军", "共奴", "勾引", 
			"狗b", "狗操", "狗卵子", "狗娘", "狗屎", "古怪歌", "关卓中", "官方信件", "官方邮件", "观音法门", "管理员", "贯通两极法", "广闻", "龟公", "龟头", 
			"滚珠棒", "郭伯雄", "郭开智", "郭罗基", "郭平", "郭岩华", "国家2", "国家机密", "国军", "国贼", "哈马斯", "哈批", "海洛因", "海外护法", "韩东方", 
			"韩联潮", "汉奸", "豪乳", "号码百事通", "禾多云力", "和平修炼", "何德普", "何勇", "河殇", "洪传", "洪发交流", "洪吟", "洪哲胜", "洪志", "宏恩", 
			"宏法", "红色恐怖", "后庭", "胡锦滔", "胡锦淘", "胡平", "胡温政府", "胡总书记", "护法", "护士24点", "互联港湾", "互联星空", "花花公子", "华建敏", 
			"华通时事", "华通时事论坛", "华夏文摘", "华语世界论坛", "华岳时事论坛", "黄慈萍", "黄祸", "黄菊", "黄色漫画", "黄色网站", "黄色文学", "黄色影视", 
			"黄翔", "回民暴", "回民暴动", "悔过书", "活色生香", "活体器官", "基督", "积克馆", "紅燈�^", "激辣", "激情陪聊", "激爽", "鸡八", "鸡把", "鸡奸", 
			"鸡毛信文汇", "姬胜德", "极爽", "集会", "几吧", "贾廷安", "贾育台", "假发票", "假证", "监听宝", "坚硬灼热", "奸尸", "奸幼", "贱逼", "贱比", 
			"贱货", "贱人", "建国党", "僵贼", "僵贼民", "姜春云", "姜泽民", "将则民", "江core", "江ze民", "江澤民", "江八点", "江独裁", "江蛤蟆", "江核心", 
			"江黑心", "江祸心", "江理论", "江流氓", "江罗", "江罗犯罪集团", "江罗集团", "江绵恒", "江青", "江戏子", "江宰民", "江则民", "江泽慧", "江贼", 
			"江贼民", "江折民", "江猪", "江猪媳", "讲法", "酱猪媳", "交班", "交媾", "娇点", "娇点展露", "角子机", "教养院", "叫春", "揭批书", "接班", 
			"金瓶梅", "金尧如", "进入她体内", "进入体内", "禁看", "禁猎", "近亲相奸", "近親相姦", "劲片", "精彩在沃", "精子", "经文", "警察殴打", "九评共产党", 
			"绝蜜", "绝食抗暴", "开苞", "开放杂志", "抗议", "靠你妈", "渴望快感", "刻章", "客户部", "空中民主墙", "口淫", "宽带商务", "宽带我世界", "狂淫", 
			"辣图", "篮球博彩", "烂逼", "烂比", "烂货", "浪b", "劳动教养所", "劳改", "劳教", "老江", "老毛", "老人1", "勒索", "黎安友", "李大师", "李登辉", 
			"李登李兰菊", "李鸿志", "李洪宽", "李弘旨", "李红痔", "李继耐", "李兰菊", "李禄", "李录", "李瑞环", "李少民", "李淑娴", "李旺阳", "李文斌", 
			"李小朋", "李小鹏", "李月月鸟", "李志绥", "李总理", "李总统", "李岚清", "联邦政府", "联奖扑克", "联通", "联总", "连胜德", "廉政大论坛", "炼功", 
			"梁光烈", "梁擎墩", "两岸关系", "两岸三地论坛", "两个中国", "两会报道", "两会新闻", "廖锡龙", "林保华", "林长盛", "林慎立", "林樵清", "凌锋", 
			"领导四怕", "刘宾深", "刘宾雁", "刘国凯", "刘华清", "刘俊国", "刘凯中", "刘千石", "刘青", "刘山青", "刘士贤", "刘文胜", "刘晓波", "刘晓竹", 
			"刘永川", "流氓民运", "流氓政府", "流亡", "六四风波", "龙虎豹", "露拉3D", "陆委会", "吕京花", "吕秀莲", "绿色环保手机", "抡功", "轮大", "轮功", 
			"伦功", "罗干", "罗礼诗", "裸女", "裸体自摸", "裸戏", "妈批", "马大维", "马良骏", "马三家", "马时敏", "吗啡上瘾", "买春", "卖二手车", "卖国", 
			"瞒报", "毛厕洞", "毛派", "毛贼东", "美国参考", "美女视聊", "美少妇", "美腿写真", "媚妙", "媚日求荣", "蒙独", "蒙古独", "蒙古独立", "猛片", 
			"蜜蜂棒", "蜜液", "绵恒", "民国", "民进党", "民联", "民意", "民意论坛", "民阵", "民猪", "民主", "民主墙", "民族矛盾", "明慧网", "明慧周刊", 
			"命根", "末世论", "莫伟强", "木犀地", "木子论坛", "南大自由论坛", "男女公关", "男涩骚", "脑白金", "闹事", "内斗退党", "内蒙", "内蒙古自治区", 
			"倪育贤", "你爸", "你妈", "你妈比", "你妈的", "你娘", "你说我说论坛", "凝乳", "臺灣獨", "臺灣狗", "臺灣建國", "臺灣青年獨立聯盟", "臺灣政論", 
			"臺灣自由", "臺獨", "臺独", "牛逼", "牛比", "女裸", "女摸", "女涩", "女阴", "暖床宝贝", "潘国平", "泡沫经济", "喷精", "喷你", "蓬门", "平反六四", 
			"评奖", "破鞋", "迫害", "七彩铃音", "七一人民批", "齐墨", "祁建", "气球男孩", "钱达", "钱国梁", "钱其琛", "欠操", "强插", "抢购", "抢粮记", 
			"敲诈", "乔石", "窃取", "钦本立", "亲美", "亲情1", "亲日", "秦晋", "青天白日旗", "轻舟快讯", "情妇", "情人写真", "庆红", "求欢", "去你妈的", 
			"全国两会", "全国退党", "全球眼", "全新假钞", "雀九", "热比娅", "热站政论网", "人工少女", "人民内情真相", "人民真实", "人民之声论坛", "人权", 
			"日内瓦金融", "日死你", "日死她", "日她", "如意通", "乳沟", "乳头", "瑞士金融大学", "三点", "三公百家乐", "三陪先生", "三陪小姐", "三去车仑工力", 
			"骚妇", "骚妖", "色拉裤", "色情性", "涩书", "傻B", "傻逼", "善恶有报", "商会", "商务领航", "上访", "上海帮", "上海孤儿院", "少儿不宜", "少妇骚屄", 
			"邵家健", "社区监控", "神通加持法", "沈彤", "生殖器官", "升天", "盛华仁", "盛雪", "圣殿教", "师傅法身", "失密", "十八摸", "石戈", "时代论坛", 
			"时事论坛", "屎球の粪坑", "世界风", "世界经济导报", "事实独立", "视聊", "收容所", "手机", "手机跟踪定位器", "手机卡复制器", "售弹药", "售卖武器", 
			"售枪支", "兽奸", "熟女", "熟女很寂寞", "数据中国", "双峰", "双沟", "双乳", "双十节", "谁是新中国", "水扁", "水乳交融", "税力", "斯诺", "私处", 
			"司马晋", "司马璐", "司徒华", "丝袜写真", "四川独", "四川独立", "四级片", "宋xx", "宋平", "宋书元", "宋祖英", "苏绍智", "苏晓康", "酥乳", "酥胸", 
			"素人", "他妈", "他母亲", "台獨", "台盟", "台湾18DY电影", "台湾独", "台湾独立", "台湾狗", "台湾建国", "台湾建国运动组织", "台湾青年独立联盟", 
			"台湾政论区", "台湾自由", "台湾自由联盟", "台湾自治", "太子党", "探测狗", "汤光中", "唐柏桥", "唐捷", "讨伐中宣部", "特殊服务", "特务民运", 
			"天安门录影带", "天安门屠杀", "天安门一代", "天安门镇压", "天鹅绒行动", "天怒", "天上人间", "天翼", "舔", "跳蛋", "挺入", "童屹", "统独", "统独论坛", 
			"统战", "偷渡", "偷拍私处", "透码", "凸点", "屠杀", "兔女郎", "团购", "推翻", "退出共产党", "退出共党", "退出中共", "外交论坛", "外交与方略", 
			"晚年周恩来", "万润南", "万维读西藏独者论坛", "万维读者论坛", "万晓东", "汪岷", "王宝森", "王炳章", "王策", "王超华", "王丹", "王辅臣", "王刚", 
			"王涵万", "王沪宁", "王军涛", "王力雄", "王瑞林", "王润生", "王若望", "王希哲", "王秀丽", "王冶坪", "网络0网址大全", "网络赚钱", "网特", "网通", 
			"维权抗暴", "未满18岁", "魏京生", "魏新生", "尉健行", "卫生巾", "瘟假宝", "温加饱", "温元凯", "温总理", "文革", "文革研讨会", "文化大革命", 
			"我操你", "我的e家", "无帮国", "无网界", "无网界浏览", "吾尔开希", "吴百益", "吴方城", "吴官正", "吴宏达", "吴弘达", "吴仁华", "吴学灿", "吴学璨", 
			"五不", "五套功法", "五月花广场", "伍凡", "西藏独", "西藏人权", "西藏自治", "吸精", "吸鸟", "锡盟", "洗脑", "系统消息", "下体", "香纱", "项怀诚", 
			"项小吉", "销售枪支", "小逼", "小弟弟", "小鸡鸡", "小灵通", "肖强", "邪恶共产党", "泄春光", "泄密", "泄欲", "谢长廷", "谢选骏", "谢中之", "辛灏年", 
			"新观察论坛", "新华举报", "新华内情", "新华通论坛", "新疆独", "新疆自治", "新抗联", "新势力", "新视通", "新唐人电视台", "新闻封锁", "新语丝", 
			"信用危机", "邢铮", "幸运抽", "幸运轮", "性爱图", "性交易", "性经验", "性免费电影", "性派对", "性骚扰", "性生活", "性行为", "胸脯上", "熊炎", 
			"熊焱", "修炼", "修炼之歌", "徐邦秦", "徐才厚", "徐匡迪", "徐水良", "许家屯", "薛伟", "学潮", "学联", "学自联", "雪山狮子", "雪山狮子旗", "寻欢", 
			"寻情", "严家其", "严家祺", "颜射", "阎明复", "艳漫", "艳照", "央视内部晚会", "杨怀安", "杨建利", "杨巍", "杨月清", "杨周", "阳萎", "摇头伴侣", 
			"姚月谦", "叶兵", "夜话紫禁城", "一党", "一党专制", "一码通", "一丝不挂性图片", "一中一台", "移动", "易丹轩", "易志熹", "亦凡", "义解", "异见人士", 
			"异议人士", "阴精", "淫", "淫獸", "淫虫", "淫姐姐", "淫網", "淫漫畫", "淫妹妹", "淫糜", "淫妻群交", "淫蕩", "淫书", "淫娃", "淫香", "淫语", 
			"尹庆民", "隐私图片", "隐形喷剂", "英语枪手", "鹰派", "应招妓女", "应召女郎", "优惠", "尤物", "由喜贵", "右派", "诱惑", "幼齿", "于大海", 
			"于浩成", "舆论", "舆论反制", "余英时", "鱼虾蟹骰子", "宇明网", "宇宙最高法理", "玉体", "玉体全展", "玉图", "欲死欲仙", "援交妹", "圆明网", 
			"远华案黑幕", "远志明", "岳武", "月薪万元", "云雨", "杂种", "在十月", "在线客服", "择民", "则民", "贼民", "曾培炎", "曾庆红", "张伯笠", "张钢", 
			"张宏堡", "张健", "张林", "张万年", "张伟国", "张昭富", "张志清", "招妓", "赵海青", "赵南", "赵品潞", "赵晓微", "罩杯", "折扣", "哲民", 
			"真、善、忍", "针孔摄像", "枕边", "镇压", "争鸣论坛", "正法时期", "正见网", "正派民运", "正邪大决战", "正邪大战", "正义党论坛", "政府软弱", 
			"政府无能", "政权", "郑义", "郑源", "支联会", "支那", "指点江山论坛", "中俄边界", "中功", "中共�]有救", "中共獨裁", "中共暴政", "中共恶霸", 
			"中共太子党", "中共小丑", "中共走狗", "中国复兴论坛", "中国孤儿院", "中国和平", "中国论坛", "中国社会进步党", "中国社会论坛", "中国威胁论", 
			"中国问题论坛", "中国真实内容", "中国之春", "中国猪", "中华大众", "中华讲清", "中华联邦政府", "中华民国", "中华人民实话实说", "中华人民正邪", 
			"中华时事", "中华养生益智功", "中华真实报", "中华真实报道", "中心广场", "钟山风雨论坛", "周锋锁", "周天法", "周旋", "朱嘉明", "朱琳", "朱毛", 
			"朱溶剂", "朱容基", "朱鎔基", "猪操", "猪聋畸", "猪毛", "猪毛1", "猪容鸡", "注射毒品", "抓拍", "专政机器", "卓望", "自焚", "自民党", "自已的故事", 
			"自由联邦", "自由民主论坛", "自由亚洲", "自由中国", "宗教压迫", "纵意", "走私", "足球博彩", "作秀", "廿五点", "廿一点", "睾丸", "阝月", "邝锦文", 
			"辦證", "咪咪", "氵去", "氵去车仑工力", "屙民", "婊子", "胴体", "滕文生", "斐得勒", "馬鹿か韓国犬", "骯髒社徻", "骰宝赌大", "骰宝赌小", 
			"1Pondo", "anime", "cdjp", "censor", "downloader", "E周刊", "falong", "hypermart", "IP17908", "ONS", "TMD", "TND", "TNND", "（诽闻）", 
			"艾滋病", "八九", "罢工", "包夜", "暴動", "暴干", "暴力执法", "暴亂", "暴行", "被逼", "被虐", "被迫", "边界新约", "变态", "冰火", "薄格", "不爱党", 
			"藏獨", "操B", "操你奶奶", "草莓牛奶", "插B", "插插", "插她", "插他", "插我", "产党", "長瀨愛", "朝河蘭", "城管", "川島和津實", "吹萧", "次下跪", 
			"打压", "大盖帽", "大蓋帽", "大纪元时报", "大军区", "大陆", "大片", "大澤惠", "代办信用卡", "代孕", "当局", "盗号", "盗取qq", "盗取密码", "邓力群", 
			"鄧小平", "底裤", "弟疼", "弟痛", "第三次世界大战", "調教", "顶级", "东突厥斯坦伊斯兰运动", "东突厥斯坦依斯兰运动", "独立", "多黨", "夺权", "耳机", 
			"二代身份证", "发愣", "发仑", "发囵", "发沦", "发轮功", "发票", "發倫", "發淪", "發輪", "發論", "法X功", "法囵", "法沦", "法纶", "法倫", "法淪", 
			"法輪", "法論", "反党", "反对党", "饭岛爱", "飯島愛", "非典", "废统", "風花", "腐败", "腐敗", "改革", "干她", "干你", "干他", "高干", "高幹", 
			"哥疼", "哥痛", "蛤蟆", "个军区", "根敦.确吉", "根敦.确吉尼玛", "更衣", "公款", "功友", "国际地质科学联合会", "国家安全", "国统纲领", "国统会", 
			"国研新闻邮件", "海军部署", "黑社會", "红志", "红智", "宏志", "洪智", "紅志", "紅智", "胡錦濤", "护士", "花园网", "黃菊", "黃麗滿", "黄菊\u3000", 
			"黄丽满", "回民", "及川奈央", "集体自杀", "纪元", "賈慶林", "假文凭", "简鸿章", "疆獨", "疆独藏独", "蒋公", "教徒", "姐疼", "姐痛", "金澤文子", 
			"近親", "警民冲突", "静坐", "绝版", "军军长", "军转", "卡通", "开放", "开锁", "看中国", "考试作弊", "空军部署", "空难", "空難", "狂干", "狂搞", 
			"捆绑", "拉丹", "李長春", "李红志", "李嵐清", "李老师", "李鵬", "李瑞環", "李远哲", "李遠哲", "連發", "联总之声传单", "两会", "劣等民族", "劣等人", 
			"凌辱", "菱恝", "刘刚", "龙卷风", "龙新民", "露点", "露毛", "露乳", "乱交", "伦公", "伦攻", "沦公", "沦功", "沦攻", "轮公", "轮攻", "倫公", "倫功", 
			"倫攻", "淪公", "淪功", "淪攻", "輪公", "輪功", "輪攻", "论公", "论功", "论攻", "論公", "論功", "論攻", "羅幹", "妈个", "媽個", "麻衣", "买断", 
			"卖肾", "猫肉", "貓肉", "美女", "妹疼", "妹痛", "迷幻药", "民警", "民運", "民主中国", "民族问题", "母子", "内裤", "你妈逼", "你他妈", "年前", 
			"女教師", "女女", "女優", "虐待", "屁股", "骗局", "騙局", "破网软件", "蒲团", "七大军区", "迁都", "强暴", "强歼", "确吉尼玛", "群射", "人大", 
			"人民报讯", "人民大众时事参考", "人民真实报导", "人民真实报道", "肉欲", "三个代表", "三個代表", "三級", "三浦愛佳", "色狼", "杀死", "上床", "少妇", 
			"身体健康", "师父", "示威", "事件", "收购文物", "收小弟", "首长", "首長", "书记", "書記", "舒淇", "爽死", "丝袜", "司法警官", "四六级", "臺灣獨立", 
			"天安门母亲", "天安門", "同房", "捅你", "捅我", "偷情", "突厥斯坦", "吐血", "脱光", "脱衣", "外蒙回归", "网络警察", "维基百科", "维吾尔自由运动", 
			"伪政府", "慰安妇", "溫家寶", "文字狱", "文字獄", "翁虹", "我的奋斗", "无毛", "无能", "无线耳机", "吳邦國", "無修正", "武腾兰", "武藤兰", "武藤蘭", 
			"武装镇压", "夕樹舞子", "西藏", "西藏獨立", "西藏流亡政府", "西藏论坛", "吸储", "吸儲", "限制", "消防队", "消防隊", "小泽玛莉亚", "小泽圆", "小澤園", 
			"邪教", "新疆獨立", "星崎未來", "行房", "胸部", "胸罩", "学生妹", "学习班", "血染的风采", "压迫", "亚热", "殃视", "也就是博讯", "叶子楣", "夜勤病栋", 
			"夜总会", "夜總會", "一本道", "一边一国", "一党执政", "一党专政", "一黨", "一码", "伊東", "伊斯兰", "乙醚", "阴门", "阴囊", "淫秽", "隐形", 
			"印尼伊斯兰祈祷团", "印尼依斯兰祈祷团", "櫻井", "游行示威", "于幼军", "於幼軍", "原子弹", "圆满", "杂志", "造爱", "造反", "曾慶紅", "增值税", "张丕林", 
			"张戎", "张五常", "张志新", "張丕林", "張五常", "真相", "真象", "正法", "政变", "政治", "政治风波", "政治运动", "制服", "智能H", "中俄", "中俄边界新约", 
			"中国必", "中国民主同盟", "中国民主正义党", "中国人权", "主席", "专政", "專政", "專制", "自摸", "自拍", "自由运动", "走私车", "坐交", "坐台", "ＳＭ", 
			"色盲", "売春", "陰茎", "顔射", "強姦", "心障者", "自慰", "低脳", "馬鹿", "青姦", "白痴", "非人", "阿呆", "按摩", "伊勢乞食", "移民", "淫売", "陰毛", 
			"隠坊", "汚穢屋", "姦通", "卍", "纳粹"
	};



}
