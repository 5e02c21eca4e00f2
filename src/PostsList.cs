/*
 * Builds a fixed catalog of wall-post descriptions, one static WallPostImageType per kind of
 * event, and fills it once when the class is first used. The static constructor fills the fields
 * in a fixed sequence of blocks. Each block reassigns the same six locals, builds a fresh
 * Hashtable of image entries, and passes everything to the WallPostImageType constructor. Every
 * image entry is a nested Hashtable with exactly two string keys, "id" and "url", stored under a
 * string key specific to that post kind. All values are literals, so the catalog is the same on
 * every run.
 */
using System.Collections;
using socialapi;

/// <summary>
/// Declares no instance members and no constructor of its own, so a PostsList instance carries
/// nothing; all use goes through the static fields.
/// </summary>
public class PostsList
{	
	/// <summary>
	/// Each of the eleven fields is assigned exactly once, by the static constructor below. C# runs
	/// a static constructor before the first access to any static member, so readers see filled
	/// values. The fields are not readonly, so any assignment made elsewhere replaces the instance
	/// for every reader.
	/// </summary>
	public static WallPostImageType POST_LEVELUP;
	public static WallPostImageType POST_RANKUP;
	public static WallPostImageType POST_NEW_UNIT;
	public static WallPostImageType POST_NEW_BUILD;
	public static WallPostImageType POST_NEW_SKILL;
	public static WallPostImageType POST_ACHIEVMENT;
	public static WallPostImageType POST_CLAN_CREATE;
	public static WallPostImageType POST_CLAN_JOIN;
    public static WallPostImageType POST_IFRAME_QUEST;
    public static WallPostImageType POST_NEW_HERO;
    public static WallPostImageType POST_HERO_LEVELUP;
    
    /// <summary>
    /// Runs once per application domain, before the first use of any PostsList static member. If
    /// any statement here throws, the type initializer fails, and every later access to these
    /// fields throws TypeInitializationException. The locals are declared once and reassigned in
    /// each block, so a block that skipped one would silently pass on the previous block's value.
    /// Every block below sets all six.
    /// </summary>
    static PostsList()
	{
		//POST LEVELUP
		string key = "post_levelup";
		// These three strings are keys, not display text. Each block forms them from its post-kind
		// stem with the suffixes _post_text, _title and _text.
		string bodyPostText = "post_levelup_post_text";
		string postTitle = "post_levelup_title";
		string bodyText = "post_levelup_text";
		// link is string.Empty in every block of this constructor.
		string link = string.Empty;
		// The default Hashtable comparer matches string keys exactly and case-sensitively: "v1" is
		// found, while "V1" or " v1" are not. A missing key yields null from the indexer, not an
		// exception.
		Hashtable data = new Hashtable();
		// Readers that index an entry with "id" or "url" get back an object and must cast it to
		// string themselves.
		data["v1"] = new Hashtable{{"id","photo-56518991_308316242"},{"url","http://cs307800.vk.me/v307800635/8af2/FvUliKjVve4.jpg"}};
		data["v2"] = new Hashtable{{"id","photo-56518991_308316243"},{"url","http://cs307800.vk.me/v307800635/8af9/bYaLLgt-duQ.jpg"}};
		data["v3"] = new Hashtable{{"id","photo-56518991_308316244"},{"url","http://cs307800.vk.me/v307800635/8b00/dditjGHNZBI.jpg"}};
		data["v4"] = new Hashtable{{"id","photo-56518991_308316246"},{"url","http://cs307800.vk.me/v307800635/8b07/9QpUFZXsjxU.jpg"}};
		// The argument order is key, title, body text, post text, link, data. This differs from
		// the order in which the locals are assigned above, so a new block must follow the
		// parameter positions, not the assignment order.
		POST_LEVELUP = new WallPostImageType(key,postTitle,bodyText,bodyPostText, link, data);
		
		//POST RANKUP
		key = "post_rankup";
		bodyPostText = "post_rankup_post_text";
		postTitle = "post_rankup_title";
		bodyText = "post_rankup_text";
		link = string.Empty;
		// A new Hashtable is created here rather than reusing and clearing the old one. This way
		// the table passed to POST_LEVELUP is never touched by later blocks, whatever the
		// WallPostImageType constructor does with it.
		data = new Hashtable();
		// This "common" entry has the same id and url as the "common" entries in the skill and
		// achievement tables. Each of those tables still holds its own nested Hashtable.
		data["common"] = new Hashtable{{"id","photo-56463691_306082527"},{"url","https://pp.vk.me/c413721/v413721747/14fd/pHHVqaRt1To.jpg"}};
		// Rank keys run contiguously from "rang_1_human" through "rang_18_human", 18 entries plus
		// "common". For example, rank 7 must be looked up as the string "rang_7_human". A rank of
		// 0 or 19, or a key spelled "rank_7_human", returns null.
		data["rang_1_human"] = new Hashtable{{"id","photo-56518991_308315766"},{"url","https://pp.vk.me/c307800/v307800635/8a97/kYFGypgN30I.jpg"}};
		data["rang_2_human"] = new Hashtable{{"id","photo-56518991_308315767"},{"url","https://pp.vk.me/c307800/v307800635/8a9e/7kN0alR1wfo.jpg"}};
		data["rang_3_human"] = new Hashtable{{"id","photo-56518991_308315768"},{"url","https://pp.vk.me/c307800/v307800635/8aa5/2gAkE4BkTps.jpg"}};
		data["rang_4_human"] = new Hashtable{{"id","photo-56518991_308315769"},{"url","https://pp.vk.me/c307800/v307800635/8aac/sX7rysfNm0g.jpg"}};
		data["rang_5_human"] = new Hashtable{{"id","photo-56518991_308315770"},{"url","https://pp.vk.me/c307800/v307800635/8ab3/ne58FrfLCVM.jpg"}};
		data["rang_6_human"] = new Hashtable{{"id","photo-56518991_308315771"},{"url","https://pp.vk.me/c307800/v307800635/8aba/9MUZ_FzR_4g.jpg"}};
		data["rang_7_human"] = new Hashtable{{"id","photo-56518991_308315772"},{"url","https://pp.vk.me/c307800/v307800635/8ac1/7TRyDKEfQ-o.jpg"}};
		data["rang_8_human"] = new Hashtable{{"id","photo-56518991_308315774"},{"url","https://pp.vk.me/c307800/v307800635/8ac8/ISNdnAWTrEY.jpg"}};
		data["rang_9_human"] = new Hashtable{{"id","photo-56518991_308315776"},{"url","https://pp.vk.me/c307800/v307800635/8acf/Pn_0RyPsYlI.jpg"}};		
		data["rang_10_human"] = new Hashtable{{"id","photo-56518991_308315777"},{"url","https://pp.vk.me/c307800/v307800635/8ad6/U-i5-9Lk4dU.jpg"}};
		data["rang_11_human"] = new Hashtable{{"id","photo-56518991_308315780"},{"url","https://pp.vk.me/c307800/v307800635/8add/ljN2LRRv93Q.jpg"}};
		data["rang_12_human"] = new Hashtable{{"id","photo-56518991_308315783"},{"url","https://pp.vk.me/c307800/v307800635/8ae4/_B-XIoaARls.jpg"}};
		data["rang_13_human"] = new Hashtable{{"id","photo-56518991_308315786"},{"url","https://pp.vk.me/c307800/v307800635/8aeb/BoXVyPLRmqE.jpg"}};
		data["rang_14_human"] = new Hashtable{{"id","photo-56518991_310778763"},{"url","https://pp.vk.me/c303202/v303202635/5da6/XrbauIOHKgI.jpg"}};
		data["rang_15_human"] = new Hashtable{{"id","photo-56518991_310778765"},{"url","https://pp.vk.me/c303202/v303202635/5dad/F-d92DCgRSE.jpg"}};
		data["rang_16_human"] = new Hashtable{{"id","photo-56518991_310778766"},{"url","https://pp.vk.me/c303202/v303202635/5db4/wjG-FGX1QlY.jpg"}};
		data["rang_17_human"] = new Hashtable{{"id","photo-56518991_310778768"},{"url","https://pp.vk.me/c303202/v303202635/5dbb/-KM5d6SjZOc.jpg"}};
		data["rang_18_human"] = new Hashtable{{"id","photo-56518991_310778772"},{"url","https://pp.vk.me/c303202/v303202635/5dc2/0UJnPbbnyTk.jpg"}};
	    // Only the data table differs in kind between blocks. Here it holds nineteen entries,
	    // while the strings follow the same suffix pattern as every other block.
	    POST_RANKUP = new WallPostImageType(key,postTitle,bodyText,bodyPostText,link, data);
		
		//POST NEW UNIT
		key = "post_new_unit";
		bodyPostText = "post_new_unit_post_text";
		postTitle = "post_new_unit_title";
		bodyText = "post_new_unit_text";
		link = string.Empty;
		data = new Hashtable();
		// Ten unit entries, keyed exactly as written, such as "HumanShoker" and "HumanDamastor". A
		// lookup must reproduce each spelling character for character, because the comparer does
		// not normalize anything.
		data["HumanShoker"] = new Hashtable{{"id","photo-56518991_308314005"},{"url","http://cs307800.vk.me/v307800635/89a2/4RruhwQvvpY.jpg"}};
		data["HumanSniper"] = new Hashtable{{"id","photo-56518991_309459390"},{"url","http://cs314930.vk.me/v314930635/38ea/nZ8f5te7dPM.jpg"}};
		data["HumanThief"] = new Hashtable{{"id","photo-56518991_308313992"},{"url","http://cs307800.vk.me/v307800635/8978/4IAdBDAGb4c.jpg"}};
		data["HumanHealer"] = new Hashtable{{"id","photo-56518991_310314103"},{"url","http://pp.vk.me/c616422/v616422635/4f/yVRq23iRxZo.jpg"}};
		data["HumanChemist"] = new Hashtable{{"id","photo-56518991_308314002"},{"url","http://cs307800.vk.me/v307800635/899b/8KK-mm3kOgs.jpg"}};
		data["HumanDamastor"] = new Hashtable{{"id","photo-56518991_308313995"},{"url","http://cs307800.vk.me/v307800635/897f/LXhS3-Dk9rE.jpg"}};
		data["HumanTank"] = new Hashtable{{"id","photo-56518991_308314001"},{"url","http://cs307800.vk.me/v307800635/8994/2Igp_Rf0nKU.jpg"}};
		data["HumanGunner"] = new Hashtable{{"id","photo-56518991_308313990"},{"url","http://cs307800.vk.me/v307800635/8971/zPE_qouzLrs.jpg"}};
		data["HumanAssassin"] = new Hashtable{{"id","photo-56518991_312852194"},{"url","http://pp.vk.me/c309328/v309328635/8a10/QKmi15WWkYk.jpg"}};
		data["HumanBomber"] = new Hashtable{{"id","photo-56518991_312852191"},{"url","https://pp.vk.me/c309328/v309328635/8a09/ThWx4p8Xn9Y.jpg"}};
		POST_NEW_UNIT = new WallPostImageType(key,postTitle,bodyText,bodyPostText,link, data);

		//POST NEW BUILD
		key = "post_new_build";
		bodyPostText = "post_new_build_post_text";
		postTitle = "post_new_build_title";
		bodyText = "post_new_build_text";
		link = string.Empty;
		data = new Hashtable();
		// Twenty-one building entries: "hg", "turret1" through "turret8", nine single-name keys
		// from "factory" to "altar", and "trap1" through "trap3". No plain "turret" or "trap" key
		// exists. A caller holding turret number 3 must build the string "turret3", and "turret9"
		// finds nothing.
		data["hg"] = new Hashtable{{"id","photo-56518991_308315352"},{"url","http://cs307800.vk.me/v307800635/8a4a/1L1EB7OE0ns.jpg"}};
		data["turret1"] = new Hashtable{{"id","photo-56518991_308743039"},{"url","http://cs322929.vk.me/v322929635/3850/kV6Nc0oaz5M.jpg"}};
		data["turret2"] = new Hashtable{{"id","photo-56518991_308743036"},{"url","http://cs322929.vk.me/v322929635/383b/5FVn7KgSRyM.jpg"}};
		data["turret3"] = new Hashtable{{"id","photo-56518991_308743038"},{"url","http://cs322929.vk.me/v322929635/3849/QqTYfJWfgZs.jpg"}};
		data["turret4"] = new Hashtable{{"id","photo-56518991_320315776"},{"url","http://pp.vk.me/c311620/v311620635/afb5/r8hw1Ko3O5I.jpg"}};
		data["turret5"] = new Hashtable{{"id","photo-56518991_333365647"},{"url","http://pp.vk.me/c617828/v617828635/16869/hMCiAuGy8ak.jpg"}};
		data["turret6"] = new Hashtable{{"id","photo-56518991_333365627"},{"url","https://pp.vk.me/c617828/v617828635/16846/9nwpgMCW2Os.jpg"}};
		data["turret7"] = new Hashtable{{"id","photo-56518991_333365643"},{"url","http://pp.vk.me/c617828/v617828635/16862/WPhsXdKC6I0.jpg"}};
		data["turret8"] = new Hashtable{{"id","photo-56518991_333365623"},{"url","http://pp.vk.me/c617828/v617828635/1683f/zm2s9qafiDE.jpg"}};
		data["factory"] = new Hashtable{{"id","photo-56518991_308315353"},{"url","http://cs307800.vk.me/v307800635/8a51/yDByGCLCHlM.jpg"}};
		data["barraks"] = new Hashtable{{"id","photo-56518991_308315354"},{"url","http://cs307800.vk.me/v307800635/8a58/-Ce7YrgpQyM.jpg"}};
		data["clan_hall"] = new Hashtable{{"id","photo-56518991_309636939"},{"url","http://pp.vk.me/c302114/v302114635/5634/HtKbNjJX2ro.jpg"}};
		data["lab"] = new Hashtable{{"id","photo-56518991_308315357"},{"url","http://cs307800.vk.me/v307800635/8a66/Qtqa_zPIdVg.jpg"}};
		data["camp"] = new Hashtable{{"id","photo-56518991_308743037"},{"url","http://cs322929.vk.me/v322929635/3842/J4creYgtQQg.jpg"}};
		data["stash"] = new Hashtable{{"id","photo-56518991_308315365"},{"url","http://cs307800.vk.me/v307800635/8a89/F_2MqRyzr2E.jpg"}};
		data["storage"] = new Hashtable{{"id","photo-56518991_313812458"},{"url","http://pp.vk.me/c310527/v310527635/4bf2/_izEyTOyDPM.jpg"}};
		data["extractor"] = new Hashtable{{"id","photo-56518991_308315366"},{"url","http://cs307800.vk.me/v307800635/8a90/CkFBFa4bf3A.jpg"}};
		data["altar"] = new Hashtable{{"id","photo-56518991_315761439"},{"url","http://pp.vk.me/c617330/v617330635/193/kB7WpMzqMHM.jpg"}};
		data["trap1"] = new Hashtable{{"id","photo-56518991_333365631"},{"url","http://pp.vk.me/c617828/v617828635/1684d/BmuO5glZGwQ.jpg"}};
		data["trap2"] = new Hashtable{{"id","photo-56518991_333365639"},{"url","http://pp.vk.me/c617828/v617828635/1685b/5LwI7Zx6Hc8.jpg"}};
		data["trap3"] = new Hashtable{{"id","photo-56518991_333365633"},{"url","http://pp.vk.me/c617828/v617828635/16854/x5Mcc9NgsdQ.jpg"}};
		POST_NEW_BUILD = new WallPostImageType(key,postTitle,bodyText,bodyPostText,link, data);
		
		//POST NEW SKILL
		key = "post_new_skill";
		bodyPostText = "post_new_skill_post_text";
		postTitle = "post_new_skill_title";
		bodyText = "post_new_skill_text";		
		link = string.Empty;
		data = new Hashtable();
		// Thirty-one entries: "common" plus thirty skill keys. Keys such as "FireGranade" and
		// "ElectroSplash" must be matched exactly as spelled here.
		data["common"] = new Hashtable{{"id","photo-56463691_306082527"},{"url","https://pp.vk.me/c413721/v413721747/14fd/pHHVqaRt1To.jpg"}};	
		data["HandLaser"] = new Hashtable{{"id","photo-56518991_308314307"},{"url","http://cs307800.vk.me/v307800635/8a12/7SHqhtMxwEs.jpg"}};
		data["CompositeAlloys"] = new Hashtable{{"id","photo-56518991_308314310"},{"url","http://cs307800.vk.me/v307800635/8a20/vAzAr2r2PgA.jpg"}};
		data["ElectroSplash"] = new Hashtable{{"id","photo-56518991_308314315"},{"url","http://cs307800.vk.me/v307800635/8a35/-6r-_AVVtuc.jpg"}};
		data["Railgun"] = new Hashtable{{"id","photo-56518991_308314305"},{"url","http://cs307800.vk.me/v307800635/8a0b/tjRjBCViI5A.jpg"}};
		data["PowerRifle"] = new Hashtable{{"id","photo-56518991_308314294"},{"url","http://cs307800.vk.me/v307800635/89ef/mrk5k4hKhto.jpg"}};
		data["MaxShield"] = new Hashtable{{"id","photo-56518991_308314312"},{"url","http://cs307800.vk.me/v307800635/8a27/s88pKKBhjLQ.jpg"}};
		data["Overload"] = new Hashtable{{"id","photo-56518991_308314298"},{"url","http://cs307800.vk.me/v307800635/89f6/km8JHC4PLUk.jpg"}};;
		data["ActiveAlloy"] = new Hashtable{{"id","photo-56518991_308314276"},{"url","http://cs307800.vk.me/v307800635/89a9/H8lHkQ_MpMo.jpg"}};
		data["HealingGenerator"] = new Hashtable{{"id","photo-56518991_308314280"},{"url","http://cs307800.vk.me/v307800635/89be/zHSEqToutD8.jpg"}};
		data["RocketVolley"] = new Hashtable{{"id","photo-56518991_308314301"},{"url","http://cs307800.vk.me/v307800635/8a04/dgwkgEv_wyw.jpg"}};
		data["SeismicActivity"] = new Hashtable{{"id","photo-56518991_308314308"},{"url","http://cs307800.vk.me/v307800635/8a19/48Dd67ZJp7s.jpg"}};
		data["NuclearRocket"] = new Hashtable{{"id","photo-56518991_308314319"},{"url","http://cs307800.vk.me/v307800635/8a3c/WfxpHJimxKY.jpg"}};
		data["TimeWarper"] = new Hashtable{{"id","photo-56518991_308314278"},{"url","http://cs307800.vk.me/v307800635/89b0/cY_O3ap5FtE.jpg"}};
		data["Dispel"] = new Hashtable{{"id","photo-56518991_308314292"},{"url","http://cs307800.vk.me/v307800635/89e8/zkJvlvu5Rx4.jpg"}};
		data["Silence"] = new Hashtable{{"id","photo-56518991_308314314"},{"url","http://cs307800.vk.me/v307800635/8a2e/V7gYB2sX42M.jpg"}};
		data["ThunderRam"] = new Hashtable{{"id","photo-56518991_308314279"},{"url","http://cs307800.vk.me/v307800635/89b7/VImQObS4vfE.jpg"}};
		data["Acid"] = new Hashtable{{"id","photo-56518991_308314281"},{"url","http://cs307800.vk.me/v307800635/89c5/hywmDOEOY_o.jpg"}};
		data["Rust"] = new Hashtable{{"id","photo-56518991_308314282"},{"url","http://cs307800.vk.me/v307800635/89cc/_3p249qEDlI.jpg"}};
		data["BurningShot"] = new Hashtable{{"id","photo-56518991_308314299"},{"url","http://cs307800.vk.me/v307800635/89fd/0bef0nuA338.jpg"}};
		data["FireGranade"] = new Hashtable{{"id","photo-56518991_308314290"},{"url","http://cs307800.vk.me/v307800635/89e1/kVpp1P5Ec54.jpg"}};
		data["VacuumEssences"] = new Hashtable{{"id","photo-56463691_306082527"},{"url","https://pp.vk.me/c413721/v413721747/14fd/pHHVqaRt1To.jpg"}};
		data["Stun"] = new Hashtable{{"id","photo-56518991_308314287"},{"url","http://cs307800.vk.me/v307800635/89da/Td68u2JN9jI.jpg"}};
		data["Napalm"] = new Hashtable{{"id","photo-56518991_308314285"},{"url","http://cs307800.vk.me/v307800635/89d3/kfG_zSM0cf0.jpg"}};
		data["Accelerator"] = new Hashtable{{"id","photo-56518991_312852184"},{"url","http://pp.vk.me/c309328/v309328635/89fb/N1yF60Xt-VI.jpg"}};
		data["EnergyDetonator"] = new Hashtable{{"id","photo-56518991_312852187"},{"url","http://pp.vk.me/c309328/v309328635/8a02/aWABs6wBk9A.jpg"}};
		data["MegaBomb"] = new Hashtable{{"id","photo-56518991_312852179"},{"url","http://pp.vk.me/c309328/v309328635/89ed/nyIwEa_dV-8.jpg"}};
		data["Teleport"] = new Hashtable{{"id","photo-56518991_312852182"},{"url","http://pp.vk.me/c309328/v309328635/89f4/-MVTFtLqLXI.jpg"}};
		data["CriticalStrike"] = new Hashtable{{"id","photo-56518991_312852177"},{"url","http://pp.vk.me/c309328/v309328635/89e6/_zeUvIl4Lls.jpg"}};
		data["Kamikaze"] = new Hashtable{{"id","photo-56518991_312852175"},{"url","http://pp.vk.me/c309328/v309328635/89df/2QvJaqWx18A.jpg"}};
		data["ChemicalArmor"] = new Hashtable{{"id","photo-56518991_313812446"},{"url","https://pp.vk.me/c310527/v310527635/4beb/brL6bc-16As.jpg"}};
		// The same argument order applies as at POST_LEVELUP. Only the stem and the table contents
		// change from block to block.
		POST_NEW_SKILL = new WallPostImageType(key,postTitle,bodyText,bodyPostText,link, data);
		
		//POST ACHIEVMENT
		key = "post_achievment";
		bodyPostText = "post_achievment_post_text";
		postTitle = "post_achievment_title";
		bodyText = "post_achievment_text";
		link = string.Empty;
		data = new Hashtable();
		data["common"] = new Hashtable{{"id","photo-56463691_306082527"},{"url","https://pp.vk.me/c413721/v413721747/14fd/pHHVqaRt1To.jpg"}};
        // Achievement keys are the strings "1", "2" and "3". A lookup with a boxed int such as 1
        // does not equal the string "1" under the default comparer and returns null, so a number
        // must be converted to text first.
        data["1"] = new Hashtable { { "id", "photo-56518991_308313451" }, { "url", "http://cs307800.vk.me/v307800635/895c/9yKxA2NGxaw.jpg" } };
        data["2"] = new Hashtable { { "id", "photo-56518991_308313452" }, { "url", "http://cs307800.vk.me/v307800635/8963/vCRfu1f_5Xw.jpg" } };
        data["3"] = new Hashtable { { "id", "photo-56518991_308313453" }, { "url", "http://cs307800.vk.me/v307800635/896a/BtwCJmjNrkE.jpg" } };
		
		POST_ACHIEVMENT = new WallPostImageType(key,postTitle,bodyText,bodyPostText,link, data);
		
		//POST CLAN_CREATE
		key = "post_clan_create";
		// The text keys use the stem "post_create_clan" while key is "post_clan_create". These
		// strings therefore cannot be derived from key by appending a suffix.
		bodyPostText = "post_create_clan_post_text";
		postTitle = "post_create_clan_title";
		bodyText = "post_create_clan_text";
		link = string.Empty;
		data = new Hashtable();
		// The clan, quest and hero blocks each hold a single image entry. The clan and quest
		// blocks store theirs under "common".
		data["common"] = new Hashtable{{"id","photo-56518991_308316496"},{"url","http://cs307800.vk.me/v307800635/8b0e/sQJdxS10C1A.jpg"}};
		POST_CLAN_CREATE = new WallPostImageType(key,postTitle,bodyText,bodyPostText,link, data);
		
		//POST CLAN_JOIN
		key = "post_clan_join";
		// As with clan creation, the stem here is "post_join_clan" rather than key's
		// "post_clan_join".
		bodyPostText = "post_join_clan_post_text";
		postTitle = "post_join_clan_title";
		bodyText = "post_join_clan_text";
		link = string.Empty;
		data = new Hashtable();
		data["common"] = new Hashtable{{"id","photo-56518991_308316706"},{"url","http://cs307800.vk.me/v307800635/8b15/dDbcPXh8ukw.jpg"}};
        POST_CLAN_JOIN = new WallPostImageType(key,postTitle,bodyText,bodyPostText,link, data);
		
        //POST IFRAME_QUEST
        key = "post_iframe_quest";
        bodyPostText = "post_iframe_quest_post_text";
        postTitle = "post_iframe_quest_title";
        bodyText = "post_iframe_quest_text";
        link = string.Empty;
        data = new Hashtable();
        // Only one entry is stored, so any lookup under a key other than "common" returns null for
        // this post kind.
        data["common"] = new Hashtable { { "id", "photo-56518991_310380266" }, { "url", "http://cs320619.vk.me/v320619635/322d/fI5FcNmqM3Q.jpg" } }; 
        POST_IFRAME_QUEST = new WallPostImageType(key,postTitle,bodyText,bodyPostText,link, data);

        ///////--------------Hero----//////
        //POST NEW_HERO
        key = "post_new_hero";
        bodyPostText = "post_new_hero_post_text";
        postTitle = "post_new_hero_title";
        bodyText = "post_new_hero_text";
        link = string.Empty;
        data = new Hashtable();
        // Both hero blocks store an entry under "HumanHero" with identical id and url. Each block
        // builds its own Hashtable, so editing one hero table leaves the other unchanged.
        data["HumanHero"] = new Hashtable { { "id", "photo-56518991_315760835" }, { "url", "http://pp.vk.me/c617330/v617330635/18c/CdNlRqZSuGc.jpg" } };
        POST_NEW_HERO = new WallPostImageType(key, postTitle, bodyText, bodyPostText, link, data);
		
        //POST HERO LEVELUP
        key = "post_hero_levelup";
        bodyPostText = "post_hero_levelup_post_text";
        postTitle = "post_hero_levelup_title";
        bodyText = "post_hero_levelup_text";
        link = string.Empty;
        data = new Hashtable();
        data["HumanHero"] = new Hashtable { { "id", "photo-56518991_315760835" }, { "url", "http://pp.vk.me/c617330/v617330635/18c/CdNlRqZSuGc.jpg" } };

        // This is the last assignment. Once the constructor returns without throwing, all eleven
        // static fields are non-null.
        POST_HERO_LEVELUP = new WallPostImageType(key, postTitle, bodyText, bodyPostText, link, data);
	}
}
