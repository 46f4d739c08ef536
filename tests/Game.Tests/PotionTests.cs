using System.Text.RegularExpressions;
using Shared;
using Xunit;

/// <summary>
/// The use of a potion, typed at the start: a health potion bought in the stage room is
/// drunk from the stage's potion button.
/// </summary>
public class PotionTests
{
	/// <summary>
	/// With the warrior's HP below its top, the potion button's recovery skill heals it by the
	/// skill's 100 (less a goblin's blow or two), the count drops to 0, and the server takes the
	/// potion from the bag.
	/// </summary>
	[Fact]
	public void PotionFromTheButtonHealsAndIsUsedUp()
	{
		PlayTests.Play((player, account) =>
		{
			string screen = player.Play("tap btn_stage", "wait 60", "tap Book/Container/1", "wait 5", "tap Stage_Box/Together_Btn", "wait 30", "tap Bottom/HP", "wait 5",
				"tap OK_Btn", "wait 15", "tap Start_Btn", "wait 300", "show");
			Assert.Contains("itemSlot_background/btn_hp/Label \"1\"", screen);
			ItemInfo potion = account.Selected.Items.Find((Item) => Item.EquipPos == (int)eEquipType.Potion_Health);

			// a wound deeper than the goblins' blows so far, so the heal shows under the top
			KSingleton<KPlayerManager>.ins.GetMyCharacter().BaseAbility.hp = 300;
			screen = player.Play("tap btn_hp", "wait 30", "show");
			Match hp = Regex.Match(screen, "myInfo/hp/gauge/Label \"([0-9]+)/500\"");
			Assert.InRange(int.Parse(hp.Groups[1].Value), 320, 400);
			Assert.Contains("itemSlot_background/btn_hp/Label \"0\"", screen);
			Assert.DoesNotContain(potion, account.Selected.Items);
		});
	}
}
