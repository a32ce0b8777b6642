// Stands in for the game, its engine, BepInEx and R2API: run, it loads the plug-in as BepInEx would and has the mage fire at each attack speed given.
using System;
using System.Collections.Generic;
using RoR2;
using RoR2.Skills;
using EntityStates;
using UnityEngine;
using State = EntityStates.Mage.Weapon.Flamethrower;

// Calls the plug-in's Awake, prints the sprint-cancel flag of the mage's default special skill,
// then sets each argument as attack speed, enters and exits the flamethrower state, and prints
// tick rate, ignite chance, buffs and walk penalty after each step.
new talvera.BetterArtificer().Awake();
SkillFamily special = Resources.Load<GameObject>("Prefabs/CharacterBodies/MageBody").GetComponent<SkillLocator>().special.skillFamily;
Console.WriteLine("canceledFromSprinting " + special.variants[special.defaultVariantIndex].skillDef.canceledFromSprinting);
EntityStateMachine mage = new EntityStateMachine();
void Print() => Console.WriteLine($"tick {State.tickFrequency}, ignite {State.ignitePercentChance}%, [{string.Join(", ", mage.commonComponents.characterBody.buffs)}], walk {mage.commonComponents.characterMotor.walkSpeedPenaltyCoefficient}");
foreach (string attackSpeed in args)
{
	mage.commonComponents.characterBody.attackSpeed = float.Parse(attackSpeed);
	State flamethrower = new State { outer = mage };
	flamethrower.OnEnter();
	Print();
	flamethrower.OnExit();
	Print();
}

namespace BepInEx
{
	public class BepInDependency : Attribute { public BepInDependency(string guid) { } }
	public class BepInPlugin : Attribute { public BepInPlugin(string guid, string name, string version) { } }
	public class BaseUnityPlugin { }
}

namespace R2API.Utils
{
	public class R2APISubmoduleDependency : Attribute { public R2APISubmoduleDependency(params string[] submodules) { } }
}

namespace UnityEngine
{
	public class GameObject
	{
		public object component = new SkillLocator();
		/// <summary>
		/// Unity gives null for a missing component type, but this cast throws for any type but
		/// SkillLocator.
		/// </summary>
		public T GetComponent<T>() => (T)component;
	}
	public static class Resources
	{
		static GameObject mageBody = new GameObject();
		public static T Load<T>(string path) => path == "Prefabs/CharacterBodies/MageBody" ? (T)(object)mageBody : default;
	}
}

namespace RoR2
{
	public enum BuffIndex { Cloak }
	public class CharacterBody
	{
		public float attackSpeed;
		public List<BuffIndex> buffs = new List<BuffIndex>();
		public void AddBuff(BuffIndex buff) => buffs.Add(buff);
		public void RemoveBuff(BuffIndex buff) => buffs.Remove(buff);
	}
	public class CharacterMotor { public float walkSpeedPenaltyCoefficient = 1f; }
	public class SkillLocator { public GenericSkill special = new GenericSkill(); }
	public class GenericSkill { public SkillFamily skillFamily = new SkillFamily(); }
}

namespace RoR2.Skills
{
	public class SkillFamily
	{
		public Variant[] variants = { new Variant() };
		public int defaultVariantIndex;
		public class Variant { public SkillDef skillDef = new SkillDef(); }
	}
	public class SkillDef { public bool canceledFromSprinting = true; }
}

namespace EntityStates
{
	public class EntityStateMachine { public CommonComponents commonComponents = new CommonComponents(); }
	public class CommonComponents
	{
		public CharacterBody characterBody = new CharacterBody();
		public CharacterMotor characterMotor = new CharacterMotor();
	}
}

namespace EntityStates.Mage.Weapon
{
	public class Flamethrower
	{
		public static float tickFrequency = 0.2f;
		public static float ignitePercentChance;
		public EntityStateMachine outer;
		public void OnEnter() => On.EntityStates.Mage.Weapon.Flamethrower.OnEnter(self => { }, this);
		public void OnExit() => On.EntityStates.Mage.Weapon.Flamethrower.OnExit(self => { }, this);
	}
}

namespace On.EntityStates.Mage.Weapon
{
	public static class Flamethrower
	{
		public delegate void orig_OnEnter(State self);
		public delegate void hook_OnEnter(orig_OnEnter orig, State self);
		public delegate void orig_OnExit(State self);
		public delegate void hook_OnExit(orig_OnExit orig, State self);
		public static hook_OnEnter OnEnter;
		public static hook_OnExit OnExit;
	}
}
