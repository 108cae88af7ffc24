/// <summary>
/// Collects string constants named achievement_, event_ or leaderboard_ plus a key, 59 in all: 41
/// achievements, 17 events and one leaderboard. Each value is the constant's own name with
/// YOUR_GPGS_ID_ in front of it, so a name and its value can be checked against each other by eye.
/// Because they are const, the values are copied into compiled callers at build time, so a changed
/// value takes effect only where those callers are rebuilt.
/// </summary>
public static class GPGSIds
{
	/// <summary>
	/// Achievement, event and leaderboard constants are interleaved in no order, so find one by its
	/// prefix and key rather than by its position.
	/// </summary>
	public const string achievement_patagonia = "YOUR_GPGS_ID_achievement_patagonia";

	public const string achievement_christmas = "YOUR_GPGS_ID_achievement_christmas";

	public const string achievement_aloha = "YOUR_GPGS_ID_achievement_aloha";

	/// <summary>
	/// Fisher score achievements come in six thresholds scattered through the class, 100, 500,
	/// 1000, 1500, 2000 and 2500, and each number appears in both the name and the value.
	/// </summary>
	public const string achievement_fisher_score_1500 = "YOUR_GPGS_ID_achievement_fisher_score_1500";

	public const string achievement_fishing_permit = "YOUR_GPGS_ID_achievement_fishing_permit";

	/// <summary>
	/// This is the first event_ constant; unlike the achievements, event keys run their words
	/// together without underscores, as in achievementredeemed, except special_offer.
	/// </summary>
	public const string event_achievementredeemed = "YOUR_GPGS_ID_event_achievementredeemed";

	public const string event_premiumbait = "YOUR_GPGS_ID_event_premiumbait";

	public const string achievement_carpe_diem = "YOUR_GPGS_ID_achievement_carpe_diem";

	public const string achievement_holy_mackerel = "YOUR_GPGS_ID_achievement_holy_mackerel";

	public const string event_randomreward = "YOUR_GPGS_ID_event_randomreward";

	public const string event_lootconvert = "YOUR_GPGS_ID_event_lootconvert";

	public const string event_customizepurchase = "YOUR_GPGS_ID_event_customizepurchase";

	public const string achievement_fisher_score_500 = "YOUR_GPGS_ID_achievement_fisher_score_500";

	public const string event_tournamentreward = "YOUR_GPGS_ID_event_tournamentreward";

	public const string achievement_fisher_score_2000 = "YOUR_GPGS_ID_achievement_fisher_score_2000";

	public const string achievement_valentine = "YOUR_GPGS_ID_achievement_valentine";

	public const string achievement_frozen_lake = "YOUR_GPGS_ID_achievement_frozen_lake";

	public const string event_tournamententryfee = "YOUR_GPGS_ID_event_tournamententryfee";

	public const string achievement_deep_trench = "YOUR_GPGS_ID_achievement_deep_trench";

	public const string achievement_fisher_score_2500 = "YOUR_GPGS_ID_achievement_fisher_score_2500";

	public const string achievement_ss_minnow = "YOUR_GPGS_ID_achievement_ss_minnow";

	public const string achievement_blue_tang_clan = "YOUR_GPGS_ID_achievement_blue_tang_clan";

	public const string event_missionredeemed = "YOUR_GPGS_ID_event_missionredeemed";

	public const string achievement_arctic_ocean = "YOUR_GPGS_ID_achievement_arctic_ocean";

	public const string event_special_offer = "YOUR_GPGS_ID_event_special_offer";

	public const string event_coindoubler = "YOUR_GPGS_ID_event_coindoubler";

	public const string achievement_oh_my_cod = "YOUR_GPGS_ID_achievement_oh_my_cod";

	public const string event_inviteladder = "YOUR_GPGS_ID_event_inviteladder";

	public const string achievement_drop_the_bass = "YOUR_GPGS_ID_achievement_drop_the_bass";

	public const string achievement_quarry = "YOUR_GPGS_ID_achievement_quarry";

	public const string achievement_let_it_go = "YOUR_GPGS_ID_achievement_let_it_go";

	public const string achievement_troll_the_sucker = "YOUR_GPGS_ID_achievement_troll_the_sucker";

	public const string achievement_halloween = "YOUR_GPGS_ID_achievement_halloween";

	/// <summary>
	/// This is the longest key; the value carries the whole constant name, underscores included,
	/// after the prefix.
	/// </summary>
	public const string achievement_youre_gonna_need_a_bigger_boat = "YOUR_GPGS_ID_achievement_youre_gonna_need_a_bigger_boat";

	/// <summary>
	/// Star achievements come in four steps, 10, 25, 50 and 75, which are not adjacent here either.
	/// </summary>
	public const string achievement_75_stars = "YOUR_GPGS_ID_achievement_75_stars";

	public const string achievement_carrot_lake = "YOUR_GPGS_ID_achievement_carrot_lake";

	public const string event_bountyreward = "YOUR_GPGS_ID_event_bountyreward";

	public const string event_iapcash = "YOUR_GPGS_ID_event_iapcash";

	public const string achievement_jump_the_shark = "YOUR_GPGS_ID_achievement_jump_the_shark";

	public const string event_starcountchanged = "YOUR_GPGS_ID_event_starcountchanged";

	public const string achievement_rain_forest = "YOUR_GPGS_ID_achievement_rain_forest";

	public const string achievement_cut_the_carp = "YOUR_GPGS_ID_achievement_cut_the_carp";

	public const string achievement_village_pond = "YOUR_GPGS_ID_achievement_village_pond";

	public const string achievement_thanksgiving = "YOUR_GPGS_ID_achievement_thanksgiving";

	public const string achievement_25_stars = "YOUR_GPGS_ID_achievement_25_stars";

	public const string achievement_10_stars = "YOUR_GPGS_ID_achievement_10_stars";

	public const string event_fishbookreward = "YOUR_GPGS_ID_event_fishbookreward";

	/// <summary>
	/// This is the only leaderboard_ constant, and its string type matches the leaderboardId that
	/// ISocialLeaderboard takes.
	/// </summary>
	public const string leaderboard_s_rated_fish_caught = "YOUR_GPGS_ID_leaderboard_s_rated_fish_caught";

	public const string achievement_plenty_of_fish_in_the_sea = "YOUR_GPGS_ID_achievement_plenty_of_fish_in_the_sea";

	public const string achievement_50_stars = "YOUR_GPGS_ID_achievement_50_stars";

	public const string event_powerup = "YOUR_GPGS_ID_event_powerup";

	public const string achievement_tropical = "YOUR_GPGS_ID_achievement_tropical";

	public const string event_tapjoyreward = "YOUR_GPGS_ID_event_tapjoyreward";

	public const string achievement_southern_river = "YOUR_GPGS_ID_achievement_southern_river";

	public const string achievement_great_reef = "YOUR_GPGS_ID_achievement_great_reef";

	public const string achievement_fisher_score_1000 = "YOUR_GPGS_ID_achievement_fisher_score_1000";

	public const string achievement_fisher_score_100 = "YOUR_GPGS_ID_achievement_fisher_score_100";

	public const string achievement_asian_river = "YOUR_GPGS_ID_achievement_asian_river";

	/// <summary>
	/// The prefix-plus-full-name value pattern holds for every entry through this last one.
	/// </summary>
	public const string achievement_africa = "YOUR_GPGS_ID_achievement_africa";
}
