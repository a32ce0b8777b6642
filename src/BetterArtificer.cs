/*
 * Changes the Mage body's default special skill so sprinting no longer cancels it, and hooks the
 * Flamethrower state's enter and exit. On enter, the tick interval and ignite chance scale with
 * the user's attack speed, and a Cloak buff and a 0.8 walk-speed penalty are applied; exit removes
 * both.
 */
using BepInEx;
using R2API;
using R2API.Utils;
using RoR2;
using RoR2.Skills;
using EntityStates;
using EntityStates.Mage.Weapon;
using UnityEngine;

namespace talvera
{
	[BepInDependency("com.bepis.r2api")]
	[BepInPlugin("com.talvera.BetterArtificer", "Better Artificer", "1.0.0")]
	[R2APISubmoduleDependency("LoadoutAPI")]
	public class BetterArtificer : BaseUnityPlugin
	{
		private static float baseTickFrequency;

		public void Awake()
		{
			// Captured once so every enter divides the stock interval rather than the previous
			// enter's scaled value.
			baseTickFrequency = Flamethrower.tickFrequency;

			On.EntityStates.Mage.Weapon.Flamethrower.OnEnter += Flamethrower_OnEnter;
			On.EntityStates.Mage.Weapon.Flamethrower.OnExit += Flamethrower_OnExit;

			SkillFamily flamethrower = Resources.Load<GameObject>("Prefabs/CharacterBodies/MageBody").GetComponent<SkillLocator>().special.skillFamily;
			SkillFamily.Variant flamethrowerVariant = flamethrower.variants[flamethrower.defaultVariantIndex];
			flamethrowerVariant.skillDef.canceledFromSprinting = false;
        }

		private void Flamethrower_OnEnter(On.EntityStates.Mage.Weapon.Flamethrower.orig_OnEnter orig, Flamethrower self)
		{
			float attackSpeedStat = self.outer.commonComponents.characterBody.attackSpeed;
			float igniteChance = 50;
			// At attack speed 2 the interval halves, so ticks come twice as often.
			Flamethrower.tickFrequency = baseTickFrequency / attackSpeedStat;
			// At attack speed 1.5 this gives 50 × 1.5 = 75.
			Flamethrower.ignitePercentChance = igniteChance * attackSpeedStat;
			self.outer.commonComponents.characterBody.AddBuff(BuffIndex.Cloak);
			self.outer.commonComponents.characterMotor.walkSpeedPenaltyCoefficient = 0.8f;
			orig(self);
		}

		private void Flamethrower_OnExit(On.EntityStates.Mage.Weapon.Flamethrower.orig_OnExit orig, Flamethrower self)
		{
			// Removes the single Cloak stack added on enter.
			self.outer.commonComponents.characterBody.RemoveBuff(BuffIndex.Cloak);
			self.outer.commonComponents.characterMotor.walkSpeedPenaltyCoefficient = 1f;
			orig(self);
		}
	}
}
