/*
 * Drives the Fight, Menu, Game and Milestone scenes with the Play base class's Load and Run
 * commands, then checks what the game's scripts did. The tests cover the boss sliding in, aiming,
 * taking damage and dying, killing a given character, the camera shake and level text, the menu's
 * spectrum, tap and colour effects, the floating +5, sprite swaps and the colour luminosity
 * helper.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>The boss fight with damage and kill, and the visual effects.</summary>
public class FightTests : Play
{
	[Fact]
	public void FightSlidesTheEnemyInShowsItsNameThenAimsAndDamageKillsIt()
	{
		Load("Fight");
		Run("wait 0.1");
		// At 0.1 s the enemy is still sliding in, between 2 and 5, short of the x of 2 it rests at
		// by 1.6 s.
		float x = Obj("Enemy").transform.position.x;
		Assert.True(x > 2 && x < 5);
		Assert.Equal(Character.enemy.graphicsProperty.enemyName, TextOf("bossName"));
		Assert.False(Active("healthBar"));
		Assert.Equal(1, Pref("TotalScore"));
		Run("wait 1.5");
		Assert.Equal(2, Obj("Enemy").transform.position.x);
		Assert.True(Active("healthBar"));
		Assert.Equal(PlayerStatusHandler.Status.aiming, PlayerStatusHandler.instance.status);
		Assert.Equal(0.125f, Get<Image>("aimImage").fillAmount);
		// Assert.Equal on Vector3 goes through the stub's Equals, so positions match to within
		// 1e-5.
		Assert.Equal(new Vector3(-2, 1, 0), Obj("aimImage").transform.position);
		Run("call CharacterHitsManager.DamageEnemy 30", "wait 0.1");
		Assert.Equal("-30", Get<TextMesh>("DamageText(Clone)").text);
		// Taking 30 of 100 life leaves 70 / 100 = 0.7 on the bar. The second test shows the same
		// start of 100, where 40 damage leaves 60.
		Near(0.7f, Get<Slider>("healthBar").value);
		Run("call CharacterHitsManager.DamageEnemy 70");
		var enemy = Character.enemy;
		Assert.NotNull(enemy.Graphics.GetComponent<Rigidbody>());
		Assert.NotNull(Get<Rigidbody2D>("EnemyGun"));
		Assert.Equal("Untagged", enemy.graphicsProperty.head.tag);
		Assert.Equal("Untagged", Obj("EnemyGun").tag);
		// The earlier 30 + 70 damage has already emptied the life, so this extra 10 checks that
		// life stays at 0 and does not go negative.
		Run("call CharacterHitsManager.DamageEnemy 10", "wait 1");
		Assert.Equal(0, enemy.life);
		Assert.True(enemy.Graphics.transform.position.y > 4);
		Run("wait 4.1");
		// Assert.False takes the destroyed enemy through the Object-to-bool conversion, which
		// gives false once an object is destroyed.
		Assert.False(enemy);
		Assert.True(Character.player);
	}

	[Fact]
	public void KillDestroysTheCharacterItIsGivenAndAPlainEnemyShowsNoDamage()
	{
		Load("Fight");
		// isBoss is cleared before any wait runs, so the plain enemy shows no DamageText clone
		// when it is hit.
		Character.enemy.isBoss = false;
		Run("wait 0.1");
		var player = Character.player;
		CharacterHitsManager.instance.KillCharacter(player);
		Run("call CharacterHitsManager.DamageEnemy 40", "wait 5.1");
		Assert.False(player);
		Assert.True(Character.enemy);
		Assert.Equal(60, Character.enemy.life);
		Assert.Null(Obj("DamageText(Clone)"));
	}

	[Fact]
	public void FlashShakesTheCameraAndPutsItBackAndTheLevelTextFollowsThePref()
	{
		Load("Fight");
		Run("wait 0.1", "call ScreenFlasher.Flash", "wait 0.05");
		Assert.True(Get<Animation>("ScreenFlasher").isPlaying);
		Assert.NotEqual(new Vector3(0, 0, -10), Obj("Main Camera").transform.position);
		Run("wait 0.3");
		Assert.Equal(new Vector3(0, 0, -10), Obj("Main Camera").transform.position);
		Assert.Equal("第1关", TextOf("levelText"));
		ExpLevelManager.instance.level = 3;
		Run("wait 0.1");
		Assert.Equal("第3关", TextOf("levelText"));
		Run("wait 3");
		Assert.Null(Obj("ChijiCoin"));
	}

	[Fact]
	public void MenuEffectsFollowTheSpectrumTapsTimeAndTheScreen()
	{
		Load("Menu");
		Run("spectrum 0.05 0.5", "wait 1");
		Near(0.5f, Obj("Bar0").transform.localScale.y);
		Assert.Equal(1.5f, Obj("Bar1").transform.localScale.y);
		Near(0, Obj("Bar2").transform.localScale.y);
		Run("tap", "wait 1");
		var sizes = Enumerable.Range(0, 6).Select(i => Obj("Particle" + i).transform.localScale.x).ToList();
		Assert.Equal(3, sizes.Count(s => s < 0.03f));
		Assert.Equal(3, sizes.Count(s => s > 0.03f));
		Run("tap", "wait 1");
		for (int i = 0; i < 6; i++) Assert.NotEqual(sizes[i], Obj("Particle" + i).transform.localScale.x);
		float angle = Obj("RotateAroundScript").transform.eulerAngles.z;
		Color light = Get<Light>("ChangeColor").color, image = Get<Image>("SwitchColor").color;
		Run("wait 0.5");
		// Half a second adds 10 degrees, a rate of 20 degrees per second about z.
		Near(angle + 10, Obj("RotateAroundScript").transform.eulerAngles.z);
		Assert.NotEqual(light.ToString(), Get<Light>("ChangeColor").color.ToString());
		Assert.NotEqual(image.ToString(), Get<Image>("SwitchColor").color.ToString());
		// The stub screen is 1080 by 1920, a ratio of 0.5625, so a height of 10 gives the x scale
		// of 5.625.
		Assert.Equal(new Vector3(5.625f, 10, 1), Obj("ScaleToScreenSize").transform.localScale);
	}

	[Fact]
	public void PlusFiveFliesUpUntilUnseenAndTheShadowAndReplayButtonSwapSprites()
	{
		Load("Game");
		Run("wait 0.1", "trigger Player Gift", "wait 0.5");
		Near(5, Obj("PlusFive(Clone)").transform.localPosition.y);
		Run("invisible PlusFive(Clone)", "wait 0.1");
		Assert.Null(Obj("PlusFive(Clone)"));
		Load("Fight");
		Run("call GetParentShadow.updateSprite Shade");
		Assert.Equal("Shade", Get<SpriteRenderer>("GetParentShadow").sprite.name);
		Load("Milestone");
		Run("wait 0.6");
		Assert.Equal("EveryplayOn", Get<Image>("btn_Watch_Reply").sprite.name);
		Run("wait 0.5");
		Assert.Equal("EveryplayOff", Get<Image>("btn_Watch_Reply").sprite.name);
	}

	[Fact]
	public void ColorLuminosityMovesEachChannelByItsPercentageAndKeepsAlpha()
	{
		var c = new Color(0.5f, 1f, 0f, 0.3f);
		// A change of 20 percent scales each channel by 0.8 or 1.2. So r goes from 0.5 to 0.4 or
		// 0.6, g goes from 1 to 0.8 or 1.2 with no clamp at 1, b stays at 0 and alpha 0.3 is kept.
		var darker = ColorUtility.ChangeColorLuminosity(c, 20);
		var lighter = ColorUtility.ChangeColorLuminosity(c, 20, true);
		Near(0.4f, darker.r);
		Near(0.8f, darker.g);
		Near(0.6f, lighter.r);
		Near(1.2f, lighter.g);
		Assert.Equal(0f, lighter.b);
		Assert.Equal(0.3f, lighter.a);
	}
}
