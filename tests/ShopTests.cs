/*
 * Buys and picks balls and arenas in the two shops, starting from a stored coin total. It checks
 * each item's colour, its lock and the stored choice, then plays a round to see the choice in use.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class ShopTests : Player
{
	[Fact]
	public void TheBallShopSellsForAHundredChoosesOwnedBallsAndDressesTheGame ()
	{
		Launch ((MenuHelper.KEY_TOTALCOINS, 150));
		Do ("MenuHelper.openBallSelector", "wait 0.1");
		CharSelector shop = scene.ballShop;
		Assert.Equal (Color.gray, shop.basketBall.color);
		Assert.True (shop.unlocks [1].activeSelf);
		// A locked ball costs 100: 150 coins leave 50, its icon turns white, its lock hides and it
		// becomes the chosen ball.
		Do ("CharSelector.basketBallClick");
		Assert.Equal (50, Stored (MenuHelper.KEY_TOTALCOINS));
		Assert.Equal ("50", shop.totCoinsText.text);
		Assert.Equal (Color.white, shop.basketBall.color);
		Assert.False (shop.unlocks [1].activeSelf);
		Assert.Equal (1, Stored (MenuHelper.KEY_CHARACTER));
		// With only 50 coins the stone ball stays grey and unpaid, and the choice stays at 1.
		Do ("CharSelector.stoneBallClick");
		Assert.Equal (50, Stored (MenuHelper.KEY_TOTALCOINS));
		Assert.Equal (Color.gray, shop.stoneBall.color);
		Assert.Equal (1, Stored (MenuHelper.KEY_CHARACTER));
		Do ("CharSelector.footBallClick");
		Assert.Equal (0, Stored (MenuHelper.KEY_CHARACTER));
		// The football is chosen for free, and choosing the owned basketball again costs nothing.
		Do ("CharSelector.basketBallClick");
		Assert.Equal (1, Stored (MenuHelper.KEY_CHARACTER));
		Assert.Equal (50, Stored (MenuHelper.KEY_TOTALCOINS));
		Do ("MenuHelper.playClassic", "tap 540 960");
		Assert.Equal ("basketball", scene.classic.GetComponent<SpriteRenderer> ().sprite.name);
		Do ("MenuHelper.playDistance", "tap 540 960");
		Assert.Equal ("basketball", scene.distance.GetComponent<SpriteRenderer> ().sprite.name);
	}

	[Fact]
	public void TheArenaShopSellsForFiveHundredAndTheArenaDecidesThePlatforms ()
	{
		Launch ((MenuHelper.KEY_TOTALCOINS, 600));
		Do ("MenuHelper.openArenaSelector", "wait 0.1");
		ArenaSelector shop = scene.arenaShop;
		Assert.Equal (Color.gray, shop.moonUnlock.color);
		// An arena costs 500, so 600 coins leave 100, and moon becomes the only active arena.
		Do ("ArenaSelector.moonUnlockClick");
		Assert.Equal ("100", shop.totCoinsText.text);
		Assert.Equal (Color.white, shop.moonUnlock.color);
		Assert.False (shop.unlocks [1].activeSelf);
		Assert.Equal (new[] { "moon" }, shop.arenas.Where (a => a.activeSelf).Select (a => a.name));
		// 100 coins cannot buy diwali, so moon, stored as 1, stays chosen.
		Do ("ArenaSelector.diwaliUnlockClick");
		Assert.Equal (100, Stored (MenuHelper.KEY_TOTALCOINS));
		Assert.Equal (1, Stored (ArenaSelector.KEY_ARENA));
		// Tree is chosen without cost and replaces moon as the only active arena.
		Do ("ArenaSelector.treeUnlockClick");
		Assert.Equal (new[] { "tree" }, shop.arenas.Where (a => a.activeSelf).Select (a => a.name));
		Do ("ArenaSelector.moonUnlockClick");
		Assert.Equal (100, Stored (MenuHelper.KEY_TOTALCOINS));
		Do ("MenuHelper.playDistance", "tap 540 960", "wait 0.1");
		Assert.NotEmpty (Platforms ());
		// Distance builds its platforms only from the chosen arena's two moon kinds.
		Assert.All (Platforms (), n => Assert.True (n.StartsWith ("moon platform") || n.StartsWith ("moon 2 platform")));
	}
}
