using System;
using System.Collections;
using System.Linq;
using Xunit;

[Collection("Game")]
public class AchievementTests
{
	/// <summary>
	/// Every AddLoot call in this class passes this same redeem context.
	/// </summary>
	private static readonly EventContext Income = new EventContextIncome(EventContextAction.redeem);

	private static string[] Visible()
	{
		return Player.Current.Achievements.GetAvailableAchievements().Select((Achievement a) => a.Config.AchievementId).ToArray();
	}

	[Fact]
	public void EarningCompletesAchievementsAndClaimingShowsTheNextOfTheGroup()
	{
		Player player = TestGame.Reset();
		// At reset only the first achievement of each group is listed.
		Assert.Equal(new[] { "achievementXP1", "achievementCoins1" }, Visible());

		player.Loot.AddLoot(LootDatabase.LOOT_XP_ID, 100, Income);
		player.Loot.AddLoot(LootDatabase.LOOT_COIN_ID, 500, Income);
		// 100 XP and 500 coins are enough to complete both first achievements.
		Assert.Equal(2, player.Achievements.GetClaimableAchievementCount());
		player.Achievements.Claim(player.Achievements.GetAvailableAchievements()[0]);

		// After XP1 is claimed, XP2 takes its place in the group. The claimable achievement is
		// listed first here, and also after the claim at the end of the next test.
		Assert.Equal(new[] { "achievementCoins1", "achievementXP2" }, Visible());
		Assert.Equal(1, player.Achievements.GetClaimableAchievementCount());
	}

	[Fact]
	public void CompletedAchievementsStayHiddenBehindAnUnclaimedOneOfTheirGroup()
	{
		Player player = TestGame.Reset();
		// 1000 XP completes both XP1 and XP2. XP2 stays hidden and unclaimable until XP1 is
		// claimed.
		player.Loot.AddLoot(LootDatabase.LOOT_XP_ID, 1000, Income);
		Assert.Equal(new[] { "achievementXP1", "achievementCoins1" }, Visible());
		Assert.Equal(2, player.Achievements.GetCompletedAchievementCount());
		Assert.Equal(1, player.Achievements.GetClaimableAchievementCount());

		player.Achievements.Claim(player.Achievements.GetAvailableAchievements()[0]);
		Assert.Equal(new[] { "achievementXP2", "achievementCoins1" }, Visible());
		Assert.Equal(1, player.Achievements.GetClaimableAchievementCount());
	}

	[Fact]
	public void SavedAchievementsRestoredAndTheRestCreatedFromTheDatabase()
	{
		TestGame.Reset();
		ArrayList saved = new ArrayList
		{
			new Hashtable { { "Id", "achievementXP1" }, { "IsCompleted", true }, { "IsClaimed", true } },
			new Hashtable { { "Id", "achievementRemoved" }, { "IsCompleted", true } },
			new Hashtable { { "Id", "achievementCoins1" }, { "IsCompleted", false } }
		};
		// The saved list has XP1 claimed, an id the database lacks, and Coins1 marked not
		// completed. The stats hold 500 coins collected.
		Preference.SetHashtable("Player", new Hashtable
		{
			{ "Achievements", new Hashtable { { "Achievements", saved } } },
			{ "Stats", new Hashtable { { "lootCoinsCollected", 500L } } }
		});
		// Reloads the player from the preference data set just above.
		SystemEvents.OnPreferenceOverridden();
		PlayerAchievementsProfile achievements = Player.Current.Achievements;

		// The unknown saved id counts neither in the total nor as completed. Coins1, though saved
		// as not completed, counts as completed from the 500 coins in the stats.
		Assert.Equal(3, achievements.GetTotalAchievementCount());
		Assert.Equal(2, achievements.GetCompletedAchievementCount());
		// Sorted so that only the set of ids is compared, not their order.
		Assert.Equal(new[] { "achievementCoins1", "achievementXP2" }, Visible().OrderBy((string id) => id));
		Assert.Equal(1, achievements.GetClaimableAchievementCount());
	}

	[Fact]
	public void OnlyRegisteredCompletedAchievementsAreClaimed()
	{
		Player player = TestGame.Reset();
		// Built as completed but never registered with the player, so a claim must ignore it.
		Achievement stranger = new Achievement(new AchievementConfig { AchievementId = "achievementStranger" }, true, false);
		Achievement xp = player.Achievements.GetAvailableAchievements()[0];
		int claims = 0;
		Action<Achievement> onClaimed = (Achievement a) => claims++;
		GameEvents.AchievementClaimedEvent += onClaimed;
		try
		{
			player.Achievements.Claim(stranger);
			// XP1 is not completed yet, so this claim raises no event.
			player.Achievements.Claim(xp);
			Assert.Equal(0, claims);
			player.Loot.AddLoot(LootDatabase.LOOT_XP_ID, 100, Income);
			player.Achievements.Claim(xp);
			// A second claim of the same achievement raises no second event.
			player.Achievements.Claim(xp);
		}
		finally
		{
			// GameEvents is static, so the handler is removed even if an assert throws.
			GameEvents.AchievementClaimedEvent -= onClaimed;
		}

		Assert.False(stranger.IsClaimed);
		Assert.True(xp.IsClaimed);
		Assert.Equal(1, claims);
	}
}
