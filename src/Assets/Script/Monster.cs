/*
 * Builds the monster-book catalogue. initMonArray walks the MonsterList enum from its first real
 * member up to MONSTER_COLLECT_END and builds each Monster through getMonsterByID. It then marks
 * story and image ownership from two int lists and a test flag, and lets checkHasMonImageInGame
 * decide whether the monster has a picture and speak text. Finally it files the monster into one
 * of five static lists by its MonsterType. getMonsterByID maps each enum value to a fixed
 * '@'-separated record and passes it to setMonsterByString, which keeps only the key name, the
 * type token and the subtype term and localizes name and subtype. checkHasMonImageInGame reads the
 * parsed ID and keyname, so it has to run after that parsing step; the static lists stay null
 * until initMonArray first runs.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// One catalogue entry. getMonsterByID creates instances and, through setMonsterByString, fills ID,
/// keyname, Type, subTypeName and name. initMonArray and checkHasMonImageInGame then fill the three
/// bool flags and speakWord. A Monster made with a bare new keeps null strings, ID
/// MONSTER_COLLECT_START and Type MONSTER_TYPE_BEAST, because those enum members are 0.
/// </summary>
public class Monster
{   
    /// <summary>
    /// Taken from the monID argument of setMonsterByString, not from the record text, so the
    /// record's keyname never has to match the enum name. checkHasMonImageInGame switches on this
    /// field. It stays MONSTER_COLLECT_START when getMonsterByID has no case for the requested
    /// value.
    /// </summary>
    public MonsterList ID;    
    /// <summary>
    /// Parsed from element 13 of the record by Enum.Parse. initMonArray uses this field alone to
    /// choose which static list receives the monster. Before parsing, or when no case matched, it
    /// holds MONSTER_TYPE_BEAST because that member is 0.
    /// </summary>
    public MonsterType Type;
    /// <summary>
    /// Looked up once from keyname at the end of setMonsterByString. Nothing in this class
    /// refreshes it afterwards, so it keeps the text returned at build time.
    /// </summary>
    public string name;
    /// <summary>
    /// First '@' token of the record, such as 'M001' or 'M999_5'. It is the localization term for
    /// name. For the non-slime image entries it is also the prefix of the speak term, so 'M002'
    /// becomes 'M002_Speak'.
    /// </summary>
    public string keyname;
    /// <summary>
    /// Localized from element 15 of the record, a term such as 'M026_Type'. Many monsters share one
    /// term: MON003, MON005 and MON069 all use 'M026_Type', so several entries show the same
    /// subtype text.
    /// </summary>
    public string subTypeName;
    /// <summary>
    /// True when the monster's enum integer appears in the story-owned list, or when the all-book
    /// test flag is on. getMonsterByID sets it back to false and only initMonArray raises it, so a
    /// Monster taken straight from getMonsterByID never reports ownership.
    /// </summary>
    public bool bOwnThisStory = false;
    /// <summary>
    /// Follows the same rule as bOwnThisStory but checks the image-owned list. It is decided
    /// independently of bHasImage, so it can be true for a monster that checkHasMonImageInGame
    /// gives no image.
    /// </summary>
    public bool bOwnThisImage = false;
    /// <summary>
    /// checkHasMonImageInGame sets this true for the 65 IDs in its two image groups and false for
    /// every other ID. getMonsterByID alone leaves it false.
    /// </summary>
    public bool bHasImage = false;
    
    /// <summary>
    /// Localized speak text. For slime-group IDs it comes from a fixed term per case; for the other
    /// image group it comes from keyname + '_Speak'; for IDs without an image it is string.Empty.
    /// It stays null on a Monster that never went through checkHasMonImageInGame.
    /// </summary>
    public string speakWord;
    public MonsterList monster;
    /// <summary>
    /// First of five category lists that initMonArray fills, one per MonsterType member; this one
    /// takes Type MONSTER_TYPE_BEAST, starting with MON001_RAT. All five are null until
    /// initMonArray runs. Each run assigns new lists, so code holding a reference from an earlier
    /// run keeps the old contents.
    /// </summary>
    public static List<Monster> mon_beast;
    /// <summary>
    /// Receives every monster whose parsed Type is MONSTER_TYPE_MAGIC_CREATURE. That includes the
    /// slimes and also MON010_KOBOLD and MON999_GOBLIN_MARAUDER, whose records carry that token.
    /// </summary>
    public static List<Monster> mon_magic_creature;
    /// <summary>
    /// Receives Type MONSTER_TYPE_UNDEAD, for example MON017_GHOST, MON025_SUFFERING_MINER and
    /// MON140_HELL_BEAST.
    /// </summary>
    public static List<Monster> mon_undead;
    /// <summary>
    /// Receives Type MONSTER_TYPE_HUMANOID, for example MON036_GOBLIN_SCOUT, MON042_OGRE and
    /// MON052_TROLL.
    /// </summary>
    public static List<Monster> mon_humanoid;
    /// <summary>
    /// Receives Type MONSTER_TYPE_DEMON. Because initMonArray goes in enum order, its first three
    /// entries are MON090_MIND_DEMON, MON102_SUCCUBUS and MON103_CAT_SITH.
    /// </summary>
    public static List<Monster> mon_demon;

    /// <summary>
    /// Rebuilds the five category lists from scratch. For each monster the order is: build and
    /// parse its record, apply ownership, let checkHasMonImageInGame use the parsed ID and keyname,
    /// then file it by Type. Each list keeps enum declaration order rather than the number in the
    /// names. MON0999_MIMIC (value 108) therefore sits in mon_magic_creature before
    /// MON112_SWAMP_SLIME (value 123), even though 0999 reads larger.
    /// </summary>
    public static void initMonArray()
    { 
        // The lists are replaced rather than cleared, so calling initMonArray more than once never
        // duplicates entries.
        mon_beast = new List<Monster>(); 
        mon_magic_creature = new List<Monster>(); 
        mon_undead = new List<Monster>();
        mon_humanoid = new List<Monster>();
        mon_demon = new List<Monster>();

        // Starts at MONSTER_COLLECT_START (0). The increment at the top of the loop runs before
        // any use, so that sentinel is never built and the first monster handled is MON001_RAT
        // (1).
        int monID = 0;
        // Read once before the loop. The ownership checks below compare each enum member's integer
        // against these ints, so the ints must be MonsterList integer values. Inserting a member
        // into the middle of MonsterList would shift every later value, and these lists would then
        // match different monsters.
        var ownedMonsterStoryList = GS.getIntList(GS.DB_INTARY_OWNED_MONSTERBOOK_STORY);
        // Image ownership comes from a list separate from story ownership, so the two flags are
        // decided independently for each monster.
        var ownedMonsterImageList = GS.getIntList(GS.DB_INTARY_OWNED_MONSTERBOOK_IMAGE);
        // Ends only through the break below. With MONSTER_COLLECT_END at 276, the body builds
        // monsters for values 1 to 275, which is 275 monsters.
        while (true)
        {
            monID++;
            // Compares against END's integer. A member declared after MONSTER_COLLECT_END would
            // never be reached; one declared before it is picked up with no change here.
            if (monID >= (int)Monster.MonsterList.MONSTER_COLLECT_END)
                break;
            // The cast back to the enum is by value. If getMonsterByID has no case for it, the
            // result has ID MONSTER_COLLECT_START, null keyname and Type MONSTER_TYPE_BEAST, and
            // the chain below still files it into mon_beast.
            Monster newMon = Monster.getMonsterByID((Monster.MonsterList)monID);
            // List<int>.Contains scans the list linearly, so the cost grows with owned entries
            // times the number of monsters. The test flag is read again on every pass; when it is
            // true, each monster is marked owned whatever the list holds.
            if (ownedMonsterStoryList.Contains(monID) || GS.getBool(GS.DB_BOOL_TEST_FLAG_HAS_ALL_MONSTERBOOK))
                newMon.bOwnThisStory = true;
            // Decided separately from story ownership. A value found in the image list but not the
            // story list gives bOwnThisImage true and bOwnThisStory false.
            if (ownedMonsterImageList.Contains(monID) || GS.getBool(GS.DB_BOOL_TEST_FLAG_HAS_ALL_MONSTERBOOK))
                newMon.bOwnThisImage = true;

            // Has to follow getMonsterByID. The switch inside reads mon.ID and the shared speak
            // term uses mon.keyname, and setMonsterByString sets both.
            checkHasMonImageInGame(newMon);

            // The chain tests all five MonsterType members, so a monster with a named Type lands
            // in exactly one list. A Type outside 0 to 4 would match no branch and be left out of
            // every list.
            if (newMon.Type == MonsterType.MONSTER_TYPE_BEAST)
                mon_beast.Add(newMon);
            else if (newMon.Type == MonsterType.MONSTER_TYPE_MAGIC_CREATURE)
                mon_magic_creature.Add(newMon);
            else if (newMon.Type == MonsterType.MONSTER_TYPE_UNDEAD)
                mon_undead.Add(newMon);
            else if (newMon.Type == MonsterType.MONSTER_TYPE_HUMANOID)
                mon_humanoid.Add(newMon);
            else if (newMon.Type == MonsterType.MONSTER_TYPE_DEMON)
                mon_demon.Add(newMon);            
        }        
    }

    /// <summary>
    /// Ordered list of the 65 IDs for which checkHasMonImageInGame sets bHasImage. The 27 under the
    /// slime comment are exactly its slime cases with fixed speak terms. The 38 under BEAST, STORY
    /// and MIMIC are exactly its shared keyname + '_Speak' cases. The group comments do not follow
    /// the parsed Type: MON010_KOBOLD sits under BEAST, yet its record says
    /// MONSTER_TYPE_MAGIC_CREATURE. A monster that gains a picture needs an entry both here and in
    /// that switch.
    /// </summary>
    public static MonsterList[] monbookImgArray =
    {
        //Slime
        MonsterList.MON003_SLIME, MonsterList.MON005_ACID_SLIME, MonsterList.MON059_FAMILIARS, MonsterList.MON069_POISON_SLIME, MonsterList.MON093_METAL_SLIME,
        MonsterList.MON094_MIASMA_SLIME, MonsterList.MON112_SWAMP_SLIME, MonsterList.MON166_ASH_SLIME, MonsterList.MON168_EVIL_FAMILIARS, MonsterList.MON194_RANCIDITY_SLIME, 
        MonsterList.MON219_DEVIL_FETUS, MonsterList.MON224_SHELL_SLIME, MonsterList.MON226_SLIME_SCRAP, MonsterList.MON227_SLIME_FILTH, MonsterList.MON228_SLIME_BLOOD, 
        MonsterList.MON229_SLIME_TENTACLE, MonsterList.MON239_MUDDY_SLIME, MonsterList.MON240_LAVA_SLIME, MonsterList.MON241_CHLORELLA_SLIME, MonsterList.MON255_SLIME_GAZER,
        MonsterList.MON261_SLIME_THORNS, MonsterList.MON262_SLIME_INVISIBLE, MonsterList.MON263_SLIME_FLOATING, MonsterList.MON264_SLIME_CHAOS, MonsterList.MON266_SLIME_HALLUCINATION,
        MonsterList.MON267_SLIME_GLUTTONY, MonsterList.MON268_EXPLOSION_FAMILIARS,
        //BEAST
        MonsterList.MON004_BADGER,MonsterList.MON042_OGRE,MonsterList.MON020_CANNIBAL_PLANT,MonsterList.MON052_TROLL,MonsterList.MON057_GIANT_BAT,MonsterList.MON096_VENOM_ZOMBIE,
        MonsterList.MON099_STONE_GOLEM,MonsterList.MON198_GROSS_TICK,MonsterList.MON010_KOBOLD,MonsterList.MON013_GIANT_SNAIL,MonsterList.MON017_GHOST,MonsterList.MON019_TIKUI_SNAKE,
        MonsterList.MON047_SKELETON_SOLDIER,MonsterList.MON054_HARPY,MonsterList.MON072_BRAIN_LEECH,MonsterList.MON075_POISON_MYCONID,MonsterList.MON113_MANEATING_PLANT,
        MonsterList.MON115_SIN_FETUS,MonsterList.MON128_CURSED_HOUND,MonsterList.MON129_IMP,MonsterList.MON156_GOBLIN_CAPTAIN,MonsterList.MON223_BLOODY_GOLEM,
        MonsterList.MON225_TERRIFIED_MOUSE,
        //STORY
        MonsterList.MON002_GIANT_RAT,MonsterList.MON006_WILD_DOG,MonsterList.MON035_MUSHROOM_CHIEF,MonsterList.MON050_CRYSTAL_ANT,MonsterList.MON055_EVIL_GREMLIN,
        MonsterList.MON081_EDEMA_ZOMBIE,MonsterList.MON103_CAT_SITH,MonsterList.MON233_SHADOW_MAGGOT,MonsterList.MON025_SUFFERING_MINER,MonsterList.MON127_LARVAL_PARASITE,MonsterList.MON999_GOBLIN_MARAUDER,
        MonsterList.MON999_DEMON_EYE,MonsterList.MON999_HERETIC_GHOUL,MonsterList.MON999_OUTSIDER_WATCHER,
        //MIMIC
        MonsterList.MON0999_MIMIC
    };


    /// <summary>
    /// Underlying values run from 0 for MONSTER_TYPE_BEAST to 4 for MONSTER_TYPE_DEMON, in
    /// declaration order. setMonsterByString resolves each record's token by exact member name, so
    /// renaming a member breaks every record string that spells it.
    /// </summary>
    public enum MonsterType
    {
        /// <summary>
        /// Value 0, which is also the Type of any Monster whose record was never parsed.
        /// </summary>
        MONSTER_TYPE_BEAST,
        /// <summary>
        /// Parsed for slimes, golems such as MON068 and MON099, and elementals such as MON211 to
        /// MON216. All of them go into mon_magic_creature.
        /// </summary>
        MONSTER_TYPE_MAGIC_CREATURE,
        MONSTER_TYPE_UNDEAD,
        MONSTER_TYPE_HUMANOID,
        /// <summary>
        /// Value 4, the last member. getMonsterTypeString maps it to 'MON_CATEGORY_DEMON'.
        /// </summary>
        MONSTER_TYPE_DEMON
    }

    /// <summary>
    /// Members take implicit values from declaration order, starting at 0. MON001_RAT is 1 and
    /// MON107_SPIDER_QUEEN is 107, but the mimics and MON999 entries declared after it push later
    /// members away from their names: MON0999_MIMIC is 108 and MON108_LIZARDMAN is 119. The
    /// owned-book lists hold these integers, so new members go just before MONSTER_COLLECT_END to
    /// keep existing values.
    /// </summary>
    public enum MonsterList
    {
        /// <summary>
        /// Sentinel 0. initMonArray starts past it, and it is the ID left on a Monster whose value
        /// getMonsterByID does not handle.
        /// </summary>
        MONSTER_COLLECT_START,
        /// <summary>
        /// Value 1, the first monster initMonArray builds, and therefore the first entry of
        /// mon_beast.
        /// </summary>
        MON001_RAT,
        MON002_GIANT_RAT,
        MON003_SLIME,
        MON004_BADGER,
        MON005_ACID_SLIME,
        MON006_WILD_DOG,
        MON007_HOUND,
        MON008_GREEN_SNAKE,
        MON009_GRAY_WOLF,
        MON010_KOBOLD,
        MON011_KOBOLD_PIONEER,
        MON012_GREEN_GREMLIN,
        MON013_GIANT_SNAIL,
        MON014_VECTOR_MOSQUITO,
        MON015_SANDWORM,
        MON016_KOBOLD_THUG,
        MON017_GHOST,
        MON018_AGED_GHOST,
        MON019_TIKUI_SNAKE,
        MON020_CANNIBAL_PLANT,
        MON021_BAT,
        MON022_VAMPIRE_BAT,
        MON023_SEWER_RAT,
        MON024_UNDEAD_MINER,
        MON025_SUFFERING_MINER,
        MON026_GHOUL,
        MON027_CAVE_SPIDER,
        MON028_GIANT_CAVE_SPIDER,
        MON029_DEMON_RAT,
        MON030_CRUEL_FOREMAN,
        MON031_CRYSTAL_RAT,
        MON032_MUTATION_MINER,
        MON033_CURSED_GHOST,
        MON034_MUSHROOM_MAN,
        MON035_MUSHROOM_CHIEF,
        MON036_GOBLIN_SCOUT,
        MON037_GOBLIN_SHAMAN,
        MON038_CARTER_VULTURE,
        MON039_LION,
        MON040_THIEF,
        MON041_MOON_WOLF,
        MON042_OGRE,
        MON043_GOBLIN_WARRIOR,
        MON044_GOBLIN_BOSS,
        MON045_MOSQUITO,
        MON046_VOODOO_GOBLIN,
        MON047_SKELETON_SOLDIER,
        MON048_FESTER_LADY,
        MON049_WAR_BOAR,
        MON050_CRYSTAL_ANT,
        MON051_FLESH_GOLEM,
        MON052_TROLL,
        MON053_BITING_LEECH,
        MON054_HARPY,
        MON055_EVIL_GREMLIN,
        MON056_WINGED_BABOON,
        MON057_GIANT_BAT,
        MON058_CRYSTAL_EATER,
        MON059_FAMILIARS,
        MON060_WILL_O_THE_WISP,
        MON061_DEMON_BADGER,
        MON062_BLOOD_WOLF,
        MON063_BLADE_SPIDER,
        MON064_HILL_GIANT,
        MON065_KILLER_SNAKE,
        MON066_BURROWING_WORM,
        MON067_FLAME_SPIDER,
        MON068_IRON_GOLEM,
        MON069_POISON_SLIME,
        MON070_EVIL_EYE,
        MON071_ORC_SOLDIER,
        MON072_BRAIN_LEECH,
        MON073_GNOLL,
        MON074_SPITE_CORPSE,
        MON075_POISON_MYCONID,
        MON076_DOOM_BAT,
        MON077_ADVENTURER_HUMAN,
        MON078_ADVENTURER_ELF,
        MON079_CROCODILE_OSTRICH,
        MON080_WARTS_APE,
        MON081_EDEMA_ZOMBIE,
        MON082_WINGED_KING,
        MON083_DIRE_OGRE,
        MON084_ADVENTURER_DWARF,
        MON085_ADVENTURER_ORC,
        MON086_DIRE_BEAR,
        MON087_LIZARD_BEAST,
        MON088_RESTLESS_SOUL,
        MON089_MUTATION_GHOUL,
        MON090_MIND_DEMON,
        MON091_ADVENTURER_PRIEST,
        MON092_ADVENTURE_KNIGHT,
        MON093_METAL_SLIME,
        MON094_MIASMA_SLIME,
        MON095_SWOOP_LEECH,
        MON096_VENOM_ZOMBIE,
        MON097_TREEFOLK,
        MON098_ASSAULT_ZOMBIE,
        MON099_STONE_GOLEM,
        MON100_BLAZE_LION,
        MON101_CYCLOPS,
        MON102_SUCCUBUS,
        MON103_CAT_SITH,
        MON104_BEHEMOTH,
        MON105_ABOMINATION,
        MON106_FLOWER_QUEEN,
        MON107_SPIDER_QUEEN,
        /// <summary>
        /// From here the value no longer matches the number in the name. This member is 108 and the
        /// ten entries after it run to 118, so MON108_LIZARDMAN below lands on 119.
        /// </summary>
        MON0999_MIMIC,
        MON0999_LARGE_MIMIC,
        MON0999_CRAZY_MIMIC,
        MON999_WEAK_RAT,
        MON999_OUTSIDER_WATCHER,
        MON999_EMPIRE_SOLDIER,
        MON999_ORC_BANDIT,
        MON999_GOBLIN_MARAUDER,
        MON999_DIAMOND_ROGUE,
        MON999_GOLD_ROGUE,
        MON999_SHARD_ROGUE,
        MON108_LIZARDMAN,
        MON109_LIZARD_WITCH_DOCTOR,
        MON110_SPECTER,
        MON111_BONE_MAGE,
        MON112_SWAMP_SLIME,
        MON113_MANEATING_PLANT,
        MON114_GHOST_RAT,
        MON115_SIN_FETUS,
        MON116_LIZARD_ENCHANTER,
        MON117_HYDRA,
        MON118_BONE_GUARD,
        MON119_WRAITH_BAT,
        MON120_GRIZZLY_BEAR,
        MON121_LIZARD_SCOUT,
        MON122_BANDIT,
        MON123_MIDNIGHT_TROLL,
        MON124_DRYAD,
        MON125_DEVOURING_SNAIL,
        MON126_KILLER_MOSQUITO,
        MON127_LARVAL_PARASITE,
        MON128_CURSED_HOUND,
        MON129_IMP,
        MON130_LAMENT_TROLL,
        MON131_HELL_HOUND,
        /// <summary>
        /// Value 143. No member carries 132 or 137, and 133 to 136 and 138 are declared further
        /// down out of order, each taking the integer of its position.
        /// </summary>
        MON139_OUTSIDER,
        MON140_HELL_BEAST,
        MON141_DEATH_CLAW,
        MON142_GHOST_JELLYFISH,
        MON143_BONE_PILLAR,
        MON144_WATCHER,
        MON145_KILLER_JOKER,
        MON146_EXECUTIONER,
        MON147_ENCHANTER,
        MON148_CURSED_SOLDIER,
        MON149_DEATHBRINGER,
        MON150_SHIELD_BEAST,
        MON151_OUTSIDER_WALKER,
        MON152_GHAST,
        MON153_LIZARD_WARRIOR,
        MON154_GOBLIN_TINKER,
        MON155_GOBLIN_ENGINEER,
        MON156_GOBLIN_CAPTAIN,
        MON157_GOBLIN_WAR_MACHINE,
        MON158_GOBLIN_OVERLORD,
        MON159_DIRE_BOAR,
        MON160_CRAZY_GREMLIN,
        MON161_ORC_GENERAL,
        MON162_ORC_LIEUTENANT,
        MON163_ORC_CHAMPION,
        MON164_ORC_SHAMAN,
        MON165_FILTHY_VULTURE,
        MON166_ASH_SLIME,
        MON167_RESENTMENT_AGGREGATE,
        MON168_EVIL_FAMILIARS,
        MON169_CRYSTAL_ASSAULTER,
        MON170_WINGED_LIZARD,
        /// <summary>
        /// Value 175, not 171, because the entries inserted above shift it. Ownership lists must
        /// contain 175 for this monster.
        /// </summary>
        MON171_WICKED_GNOLL,
        MON172_LIZARDMAN_THUG,
        /// <summary>
        /// Declared between MON172 and MON173, so its value is 177, and initMonArray builds it at
        /// that point in the walk.
        /// </summary>
        MON133_ARCHELON,
        MON173_TWISTED_GIANT,
        MON138_ANCIENT_DEVIL,
        MON174_CENTAUR, 
        MON175_CENTAUR_GUARD, 
        MON176_CLEAVER_SPIDER, 
        MON177_STING_SPIDER,
        MON178_HIVE_SPIDER, 
        MON179_BAD_EIGHT_FEET, 
        MON180_HUMAN_ROBBER,
        MON181_DEVOURER, 
        MON182_TEARING_PARROT,
        MON183_ADULT_PARASITE, 
        MON184_MUTANT_BEAR, 
        MON185_NOYLES_TIGER,
        MON186_HARPY_QUEEN, 
        MON187_MYCONIDMASS, 
        MON188_ENT, 
        MON189_REAPER, 
        MON190_BLOOD_FLOWER,
        MON191_BITING_SEED, 
        MON192_DEMON, 
        MON193_SUCCUBUS, 
        MON194_RANCIDITY_SLIME, 
        MON195_WRAITH,
        MON196_DEATH_SPECTER, 
        MON197_SOUL_RIPPER, 
        /// <summary>
        /// Value 204, declared among the 190s. It is listed in monbookImgArray and in the
        /// shared-speak image cases.
        /// </summary>
        MON999_DEMON_EYE,
        MON999_HERETIC_GHOUL, 
        MON198_GROSS_TICK, 
        MON199_OGRE_PATRIARCH, 
        MON200_BLACKFEATHER_PARROT,
        MON135_WYVERN, 
        MON201_SEARING_SPIDER, 
        MON202_FRANTIC_EYE, 
        MON203_SABER_TOOTHED_TIGER, 
        MON204_PATHOGENER,
        MON205_OMINOUS_OGRE, 
        MON206_LICH, 
        MON207_NIGHT_DEMON, 
        MON208_CRYSTAL_CENTIPEDE, 
        MON209_CRYSTAL_RAPTOR,
        MON210_FOUL_FETUS, 
        MON211_LIGHT_ELEMENT, 
        MON212_EARTH_ELEMENT, 
        MON213_WATER_ELEMENTAL, 
        MON214_FIRE_ELEMENTAL,
        MON215_WIND_ELEMENT, 
        MON216_DARK_ELEMENTS, 
        MON217_LIZARDMAN_SHAMAN, 
        MON218_GLOW_SLIME,
        MON134_HELL_FLAME,
        MON219_DEVIL_FETUS,
        MON220_OPPRESSIVE_WYRM,
        MON221_DWARF_WARRIOR,
        MON222_ORC_EXILE,
        MON223_BLOODY_GOLEM, 
        MON224_SHELL_SLIME, 
        MON225_TERRIFIED_MOUSE, 
        MON226_SLIME_SCRAP, 
        MON227_SLIME_FILTH,
        MON228_SLIME_BLOOD,
        MON229_SLIME_TENTACLE,
        /// <summary>
        /// Declared between MON229 and MON230 with value 240. In mon_magic_creature it therefore
        /// comes before MON239_MUDDY_SLIME (250).
        /// </summary>
        MON261_SLIME_THORNS,
        MON230_INCANTATION_TICK,
        MON231_POISON_BUD_TICK,
        MON232_SHELL_TICK, 
        MON233_SHADOW_MAGGOT, 
        MON234_FROST_OGRE, 
        MON235_GIANT, 
        MON236_GIANT_MAGE,
        MON237_DOOM_BOAR, 
        MON238_ORC_BERSERKER, 
        MON239_MUDDY_SLIME, 
        MON136_ORC_SOULPRIEST, 
        MON240_LAVA_SLIME,
        MON241_CHLORELLA_SLIME,
        MON242_WYRM, 
        MON243_HELL_WRAITH, 
        MON244_ARCHLICH, 
        MON245_CRYSTAL_ALLOSAURUS, 
        MON246_CRYSTAL_PHASER,
        MON247_CRYSTAL_SCORPION, 
        MON248_CRYSTAL_DASHER, 
        MON249_BLOODLINES_ORC,
        MON250_WHITE_ELF_MAGE, 
        MON251_CHAOS_DAEMON,
        MON252_GIANT_MYCONID,
        MON253_ENORMOUS_SKELETON,
        MON254_MUTANT_PYTHON,
        MON255_SLIME_GAZER,
        MON262_SLIME_INVISIBLE,
        MON263_SLIME_FLOATING,
        MON264_SLIME_CHAOS,
        MON265_OUTSIDER_RULER,
        MON266_SLIME_HALLUCINATION,
        MON267_SLIME_GLUTTONY,
        MON268_EXPLOSION_FAMILIARS,
        MON269_BLOOD_ELEMENT,
        /// <summary>
        /// Value 276, one past the last built member. initMonArray stops on reaching it, so no
        /// Monster is made for it.
        /// </summary>
        MONSTER_COLLECT_END
    };
    
   
    /// <summary>
    /// Sets both bHasImage and speakWord for every ID, so a second call overwrites both.
    /// Slime-group cases each use one fixed term that is not derived from keyname. The later group
    /// shares one body built from keyname. Any other ID, including MONSTER_COLLECT_START, falls to
    /// default.
    /// </summary>
    static void checkHasMonImageInGame(Monster mon)
    {
        switch (mon.ID)
        {
            //slimes
            case Monster.MonsterList.MON003_SLIME:
                // Each slime case sets both fields before break. A new case that sets only one
                // would leave the other with whatever getMonsterByID or an earlier call set.
                mon.bHasImage = true;
                // The term is looked up when the list is built, so speakWord holds text that is
                // already localized.
                mon.speakWord = I2.Loc.ScriptLocalization.Get("SLIME_NORMAL_D");
                break;
            case Monster.MonsterList.MON005_ACID_SLIME:
                mon.bHasImage = true;
                mon.speakWord = I2.Loc.ScriptLocalization.Get("SLIME_ACID_D");
                break;
            case Monster.MonsterList.MON059_FAMILIARS:
                mon.bHasImage = true;
                // The familiar cases use the 'OTHMON_' prefix rather than 'SLIME_', as do MON168
                // and MON268 below.
                mon.speakWord = I2.Loc.ScriptLocalization.Get("OTHMON_FAMILIARS_D");
                break;
            case Monster.MonsterList.MON069_POISON_SLIME:
                mon.bHasImage = true;
                mon.speakWord = I2.Loc.ScriptLocalization.Get("SLIME_POISON_D");
                break;
            case Monster.MonsterList.MON093_METAL_SLIME:
                mon.bHasImage = true;
                mon.speakWord = I2.Loc.ScriptLocalization.Get("SLIME_METAL_D");
                break;
            case Monster.MonsterList.MON094_MIASMA_SLIME:
                mon.bHasImage = true;
                mon.speakWord = I2.Loc.ScriptLocalization.Get("SLIME_MIASMA_D");
                break;
            case Monster.MonsterList.MON112_SWAMP_SLIME:
                mon.bHasImage = true;
                mon.speakWord = I2.Loc.ScriptLocalization.Get("SLIME_SWAMP_D");
                break;
            case Monster.MonsterList.MON166_ASH_SLIME:
                mon.bHasImage = true;
                mon.speakWord = I2.Loc.ScriptLocalization.Get("SLIME_ASH_D");
                break;
            case Monster.MonsterList.MON168_EVIL_FAMILIARS:
                mon.bHasImage = true;
                mon.speakWord = I2.Loc.ScriptLocalization.Get("OTHMON_EVIL_FAMILIARS_D");
                break;
            case Monster.MonsterList.MON194_RANCIDITY_SLIME:
                mon.bHasImage = true;
                // The term is chosen per case, not from the enum name. This rancidity slime uses
                // the skeleton term, and MON219_DEVIL_FETUS uses the sin-fetus term.
                mon.speakWord = I2.Loc.ScriptLocalization.Get("SLIME_SKELETON_D");
                break;
            case Monster.MonsterList.MON219_DEVIL_FETUS:
                mon.bHasImage = true;
                mon.speakWord = I2.Loc.ScriptLocalization.Get("OTHMON_SIN_FETUS_D");
                break;
            case Monster.MonsterList.MON224_SHELL_SLIME:
                mon.bHasImage = true;
                mon.speakWord = I2.Loc.ScriptLocalization.Get("SLIME_SHELL_D");
                break;
            case Monster.MonsterList.MON226_SLIME_SCRAP:
                mon.bHasImage = true;
                mon.speakWord = I2.Loc.ScriptLocalization.Get("SLIME_SCRAP_D");
                break;
            case Monster.MonsterList.MON227_SLIME_FILTH:
                mon.bHasImage = true;
                mon.speakWord = I2.Loc.ScriptLocalization.Get("SLIME_FILTH_D");
                break;
            case Monster.MonsterList.MON228_SLIME_BLOOD:
                mon.bHasImage = true;
                mon.speakWord = I2.Loc.ScriptLocalization.Get("SLIME_BLOOD_D");
                break;
            case Monster.MonsterList.MON229_SLIME_TENTACLE:
                mon.bHasImage = true;
                mon.speakWord = I2.Loc.ScriptLocalization.Get("SLIME_TENTACLE_D");
                break;
            case Monster.MonsterList.MON239_MUDDY_SLIME:
                mon.bHasImage = true;
                mon.speakWord = I2.Loc.ScriptLocalization.Get("SLIME_MUDDY_D");
                break;
            case Monster.MonsterList.MON240_LAVA_SLIME:
                mon.bHasImage = true;
                mon.speakWord = I2.Loc.ScriptLocalization.Get("SLIME_LAVA_D");
                break;
            case Monster.MonsterList.MON241_CHLORELLA_SLIME:
                mon.bHasImage = true;
                mon.speakWord = I2.Loc.ScriptLocalization.Get("SLIME_CHLORELLA_D");
                break;
            case Monster.MonsterList.MON255_SLIME_GAZER:
                mon.bHasImage = true;
                mon.speakWord = I2.Loc.ScriptLocalization.Get("SLIME_GAZER_D");
                break;
            case Monster.MonsterList.MON261_SLIME_THORNS:
                mon.bHasImage = true;
                mon.speakWord = I2.Loc.ScriptLocalization.Get("SLIME_THORNS_D");
                break;
            case Monster.MonsterList.MON262_SLIME_INVISIBLE:
                mon.bHasImage = true;
                mon.speakWord = I2.Loc.ScriptLocalization.Get("SLIME_INVISIBLE_D");
                break;
            case Monster.MonsterList.MON263_SLIME_FLOATING:
                mon.bHasImage = true;
                mon.speakWord = I2.Loc.ScriptLocalization.Get("SLIME_FLOATING_D");
                break;
            case Monster.MonsterList.MON264_SLIME_CHAOS:
                mon.bHasImage = true;
                mon.speakWord = I2.Loc.ScriptLocalization.Get("SLIME_CHAOS_D");
                break;
            case Monster.MonsterList.MON266_SLIME_HALLUCINATION:
                mon.bHasImage = true;
                mon.speakWord = I2.Loc.ScriptLocalization.Get("SLIME_HALLUCINATION_D");
                break;
            case Monster.MonsterList.MON267_SLIME_GLUTTONY:
                mon.bHasImage = true;
                mon.speakWord = I2.Loc.ScriptLocalization.Get("SLIME_GLUTTONY_D");
                break;
            case Monster.MonsterList.MON268_EXPLOSION_FAMILIARS:
                mon.bHasImage = true;
                mon.speakWord = I2.Loc.ScriptLocalization.Get("OTHMON_EXPLOSION_FAMILIARS_D");
                break;

            //beasts
            case Monster.MonsterList.MON223_BLOODY_GOLEM:
            case Monster.MonsterList.MON225_TERRIFIED_MOUSE:
            case Monster.MonsterList.MON233_SHADOW_MAGGOT:
            case Monster.MonsterList.MON002_GIANT_RAT:
            case Monster.MonsterList.MON004_BADGER:
            case Monster.MonsterList.MON006_WILD_DOG:
            case Monster.MonsterList.MON010_KOBOLD:
            case Monster.MonsterList.MON013_GIANT_SNAIL:
            case Monster.MonsterList.MON017_GHOST:
            case Monster.MonsterList.MON019_TIKUI_SNAKE:
            case Monster.MonsterList.MON020_CANNIBAL_PLANT:
            case Monster.MonsterList.MON047_SKELETON_SOLDIER:
            case Monster.MonsterList.MON050_CRYSTAL_ANT:
            case Monster.MonsterList.MON052_TROLL:
            case Monster.MonsterList.MON054_HARPY:
            case Monster.MonsterList.MON055_EVIL_GREMLIN:
            case Monster.MonsterList.MON057_GIANT_BAT:
            case Monster.MonsterList.MON096_VENOM_ZOMBIE:
            case Monster.MonsterList.MON099_STONE_GOLEM:
            case Monster.MonsterList.MON113_MANEATING_PLANT:
            case Monster.MonsterList.MON115_SIN_FETUS:
            case Monster.MonsterList.MON127_LARVAL_PARASITE:
            case Monster.MonsterList.MON128_CURSED_HOUND:
            case Monster.MonsterList.MON129_IMP:
            // The MON999 entries reach this body too. Their keynames carry a suffix, so
            // MON999_DEMON_EYE, with keyname 'M999_14', looks up 'M999_14_Speak'.
            case Monster.MonsterList.MON999_DEMON_EYE:
            case Monster.MonsterList.MON999_HERETIC_GHOUL:
            case Monster.MonsterList.MON198_GROSS_TICK:
            case Monster.MonsterList.MON072_BRAIN_LEECH:
            case Monster.MonsterList.MON999_OUTSIDER_WATCHER:
            case Monster.MonsterList.MON999_GOBLIN_MARAUDER:
            case Monster.MonsterList.MON025_SUFFERING_MINER:            
			case Monster.MonsterList.MON035_MUSHROOM_CHIEF:
            case Monster.MonsterList.MON042_OGRE:
            case Monster.MonsterList.MON075_POISON_MYCONID:
			case Monster.MonsterList.MON081_EDEMA_ZOMBIE:
			case Monster.MonsterList.MON103_CAT_SITH:            
            // MON0999_MIMIC's keyname is 'M999_1', giving 'M999_1_Speak'. The large and crazy
            // mimics have no case here and fall to default without an image.
            case Monster.MonsterList.MON0999_MIMIC:           
            case Monster.MonsterList.MON156_GOBLIN_CAPTAIN:
                mon.bHasImage = true;
                // For example, MON002_GIANT_RAT has keyname 'M002', so the term requested is
                // 'M002_Speak'.
                mon.speakWord = I2.Loc.ScriptLocalization.Get(mon.keyname + "_Speak");
                break;            
            // Covers every ID not listed above, including a Monster that getMonsterByID could not
            // parse. Such a monster gets an empty speakWord rather than null.
            default:
                mon.bHasImage = false;
                mon.speakWord = string.Empty;
                break;
        }        
        
    }

    /// <summary>
    /// Builds a new Monster on every call and caches nothing, so two calls for one ID return
    /// separate objects. Each case passes one fixed record to setMonsterByString. Ownership, image
    /// and speak fields are left for initMonArray to fill. An unhandled value returns a blank
    /// Monster rather than null.
    /// </summary>
    public static Monster getMonsterByID(MonsterList ID)
    {

        Monster newMon = new Monster();
        // Sets the three flags explicitly, matching their initializers. Ownership is decided later
        // by initMonArray.
        newMon.bOwnThisStory = false;
        newMon.bOwnThisImage = false;
        newMon.bHasImage = false;

        // Switching on enum members rather than integers keeps each record tied to its member
        // name, even though member values drift from the numbers in those names.
        switch (ID)
        {
            case Monster.MonsterList.MON001_RAT:
               // Trace: Split gives 18 elements. Element 0 'M001' becomes keyname and the name
               // term. Element 13 parses to MONSTER_TYPE_BEAST, so initMonArray files it in
               // mon_beast. Element 15 'M004_Type' is the subtype term. Elements 1 to 12, 14, 16
               // and 17 are stepped over.
               newMon.setMonsterByString(ID, "M001@1@10@5.5@2.5@6.5@2.5@1.2@0@0@0@0@50@MONSTER_TYPE_BEAST@CRYSTAL_RED@M004_Type@D1_Name@");          
                break;                
            case Monster.MonsterList.MON002_GIANT_RAT:
                newMon.setMonsterByString(ID, "M002@2@15.3333333333333@6@2.6@7@2.6@1.2@0@0@0@0@80@MONSTER_TYPE_BEAST@CRYSTAL_RED@M005_Type@D1_Name@");                
                break;
            case Monster.MonsterList.MON003_SLIME:                
                // Element 13 here is MONSTER_TYPE_MAGIC_CREATURE, so MON003_SLIME goes to
                // mon_magic_creature. Its subtype term 'M026_Type' is shared with MON005 and
                // MON069.
                newMon.setMonsterByString(ID, "M003@2@14.3333333333333@6@2.6@1@2.6@1.5@0@0@0@0@50@MONSTER_TYPE_MAGIC_CREATURE@CRYSTAL_BLUE@M026_Type@D1_Name@");
                break;
            case Monster.MonsterList.MON004_BADGER:                
                newMon.setMonsterByString(ID, "M004@2@13.3333333333333@6@3.6@7@2.6@1@0@0@0@0@50@MONSTER_TYPE_BEAST@CRYSTAL_BLUE@M052_Type@D1_Name@");
                break;
            case Monster.MonsterList.MON005_ACID_SLIME:                
                newMon.setMonsterByString(ID, "M005@3@22@6.5@2.7@1.5@2.7@1.5@0@0@0@0@100@MONSTER_TYPE_MAGIC_CREATURE@CRYSTAL_YELLOW@M026_Type@D1_Name@");
                break;
            case Monster.MonsterList.MON006_WILD_DOG:                
                newMon.setMonsterByString(ID, "M006@3@19@6.5@4.7@6.5@2.7@1.2@0@0@0@0@95@MONSTER_TYPE_BEAST@CRYSTAL_YELLOW@M053_Type@D1_Name@");
                break;
            case Monster.MonsterList.MON007_HOUND:                
                newMon.setMonsterByString(ID, "M007@4@29@7@2.8@8@2.8@1@0@0@0@0@95@MONSTER_TYPE_BEAST@CRYSTAL_GREEN@M053_Type@D1_Name@");
                break;
            case Monster.MonsterList.MON008_GREEN_SNAKE:                
                newMon.setMonsterByString(ID, "M008@4@32@8@3.8@7@2.8@1.1@0@0@0@0@100@MONSTER_TYPE_BEAST@CRYSTAL_GREEN@M008_Type@D1_Name@");
                break;
            case Monster.MonsterList.MON009_GRAY_WOLF:                
                newMon.setMonsterByString(ID, "M009@5@90.3333333333333@10.5@5.9@7.5@4.9@1.4@0@0@0@0@50@MONSTER_TYPE_BEAST@CRYSTAL_WHITE@M001_Type@D1_Name@");
                break;
            case Monster.MonsterList.MON010_KOBOLD:           
                // The kobold's record carries MONSTER_TYPE_MAGIC_CREATURE, and that token alone
                // decides its list, even though monbookImgArray groups it under the BEAST comment.
                newMon.setMonsterByString(ID, "M010@4@37@7@2.8@7@4.8@1.4@0@0@0@0@50@MONSTER_TYPE_MAGIC_CREATURE@CRYSTAL_WHITE@M017_Type@D1_Name@");
                break;
            case Monster.MonsterList.MON011_KOBOLD_PIONEER:                
                newMon.setMonsterByString(ID, "M011@5@55.3333333333333@7.5@2.9@7.5@4.9@1.4@0@0@0@0@100@MONSTER_TYPE_MAGIC_CREATURE@CRYSTAL_PURPLE@M017_Type@D1_Name@");
                break;
            case Monster.MonsterList.MON012_GREEN_GREMLIN:                
                newMon.setMonsterByString(ID, "M012@6@57@9@4@11@3@1.2@0@0@0@0@95@MONSTER_TYPE_MAGIC_CREATURE@CRYSTAL_PURPLE@M019_Type@D2_Name@");
                break;
            case Monster.MonsterList.MON013_GIANT_SNAIL:                
                newMon.setMonsterByString(ID, "M013@7@82@8.5@3.1@8.5@5.1@1.8@0@0@0@0@100@MONSTER_TYPE_BEAST@CRYSTAL_RED@M032_Type@D2_Name@");
                break;
            case Monster.MonsterList.MON014_VECTOR_MOSQUITO:           
                newMon.setMonsterByString(ID, "M014@7@74@18.5@1.1@3.5@1.1@1.2@0@0@0@0@60@MONSTER_TYPE_BEAST@CRYSTAL_RED@M010_Type@D2_Name@");
                break;
            case Monster.MonsterList.MON015_SANDWORM:
                newMon.setMonsterByString(ID, "M015@8@115.333333333333@9@8.2@2@13.2@1.6@0@0@0@0@80@MONSTER_TYPE_BEAST@CRYSTAL_BLUE@M049_Type@D2_Name@");
                break;
            case Monster.MonsterList.MON016_KOBOLD_THUG:             
                newMon.setMonsterByString(ID, "M016@9@147@16.5@10.3@0.5@8.3@1.4@0@0@0@0@80@MONSTER_TYPE_MAGIC_CREATURE@CRYSTAL_BLUE@M017_Type@D2_Name@");
                break;
            case Monster.MonsterList.MON017_GHOST:                
                // MON017_GHOST parses as MONSTER_TYPE_UNDEAD and lands in mon_undead. It is also a
                // shared-speak image case, so its speak term is 'M017_Speak'.
                newMon.setMonsterByString(ID, "M017@8@105.333333333333@11@0.7@11@0.7@1.2@0@0@0@0@50@MONSTER_TYPE_UNDEAD@CRYSTAL_YELLOW@M037_Type@D2_Name@");
                break;
            case Monster.MonsterList.MON018_AGED_GHOST:                
                newMon.setMonsterByString(ID, "M018@9@132@9.5@3.3@9.5@5.3@1.2@0@0@0@0@60@MONSTER_TYPE_UNDEAD@CRYSTAL_YELLOW@M037_Type@D2_Name@");
                break;
            case Monster.MonsterList.MON019_TIKUI_SNAKE:           
                newMon.setMonsterByString(ID, "M019@9@122@9.5@13.3@9.5@5.3@1.4@0@0@0@0@60@MONSTER_TYPE_BEAST@CRYSTAL_GREEN@M008_Type@D2_Name@");
                break;
            case Monster.MonsterList.MON020_CANNIBAL_PLANT:            
                newMon.setMonsterByString(ID, "M020@10@182@10@3.4@10@3.4@1.6@0@0@0@0@80@MONSTER_TYPE_MAGIC_CREATURE@CRYSTAL_GREEN@M023_Type@D2_Name@");
                break;
            case Monster.MonsterList.MON021_BAT:            
                newMon.setMonsterByString(ID, "M021@7@62@8.5@3.1@38.5@3.1@0.5@0@0@0@0@60@MONSTER_TYPE_BEAST@CRYSTAL_WHITE@M018_Type@D3_Name@");
                break;
            case Monster.MonsterList.MON022_VAMPIRE_BAT: 
                newMon.setMonsterByString(ID, "M022@8@85.3333333333333@9@3.2@39@3.2@0.8@0@0@0@0@80@MONSTER_TYPE_BEAST@CRYSTAL_WHITE@M018_Type@D3_Name@");
                break;
            case Monster.MonsterList.MON023_SEWER_RAT:
                newMon.setMonsterByString(ID, "M023@9@132@9.5@3.3@9.5@3.3@1.2@0@0@0@0@60@MONSTER_TYPE_BEAST@CRYSTAL_PURPLE@M004_Type@D3_Name@");
                break;
            case Monster.MonsterList.MON024_UNDEAD_MINER:                
                newMon.setMonsterByString(ID, "M024@10@162@10@13.4@5@8.4@1.4@0@0@0@0@60@MONSTER_TYPE_UNDEAD@CRYSTAL_PURPLE@M025_Type@D3_Name@");
                break;
            case Monster.MonsterList.MON025_SUFFERING_MINER:               
                newMon.setMonsterByString(ID, "M025@10@152@10@3.4@10@3.4@1.4@0@0@0@0@60@MONSTER_TYPE_UNDEAD@CRYSTAL_RED@M025_Type@D3_Name@");
                break;
            case Monster.MonsterList.MON026_GHOUL:                
                newMon.setMonsterByString(ID, "M026@10@162@10@8.4@10@8.4@1.2@0@0@0@0@60@MONSTER_TYPE_UNDEAD@CRYSTAL_RED@M007_Type@D3_Name@");
                break;
            case Monster.MonsterList.MON027_CAVE_SPIDER:                
                newMon.setMonsterByString(ID, "M027@10@150@10@3.4@10@8.4@1.4@0@0@0@0@80@MONSTER_TYPE_BEAST@CRYSTAL_BLUE@M002_Type@D3_Name@");
                break;
            case Monster.MonsterList.MON028_GIANT_CAVE_SPIDER:                
                newMon.setMonsterByString(ID, "M028@11@195.333333333333@10.5@3.5@10.5@8.5@1.4@0@0@0@0@80@MONSTER_TYPE_BEAST@CRYSTAL_BLUE@M002_Type@D3_Name@");
                break;
            case Monster.MonsterList.MON029_DEMON_RAT:
                newMon.setMonsterByString(ID, "M029@11@182.333333333333@2.5@4.5@12.5@3.3@1.3@0@0@0@0@60@MONSTER_TYPE_BEAST@CRYSTAL_YELLOW@M005_Type@D3_Name@");
                break;
            case Monster.MonsterList.MON030_CRUEL_FOREMAN:              
                newMon.setMonsterByString(ID, "M030@12@272@13@11.6@11@10.6@1.4@0@0@0@0@60@MONSTER_TYPE_UNDEAD@CRYSTAL_YELLOW@M025_Type@D3_Name@");
                break;
            case Monster.MonsterList.MON031_CRYSTAL_RAT:
                newMon.setMonsterByString(ID, "M031@10@202@12@23.4@10@3.4@1.2@0@0@0@0@80@MONSTER_TYPE_BEAST@CRYSTAL_GREEN@M038_Type@D3_Name@");
                break;
            case Monster.MonsterList.MON032_MUTATION_MINER:                
                newMon.setMonsterByString(ID, "M032@14@355.333333333333@14@23.8@12@3.8@1.2@0@0@0@0@80@MONSTER_TYPE_UNDEAD@CRYSTAL_GREEN@M025_Type@D3_Name@");
                break;
            case Monster.MonsterList.MON033_CURSED_GHOST:                
                // Some tokens after element 8 differ from the neighbouring records, but
                // setMonsterByString skips them. Only keyname 'M033', the undead type and
                // 'M037_Type' reach the Monster.
                newMon.setMonsterByString(ID, "M033@12@232@11@3.6@11@5.6@1.2@0@1000@0@0@80@MONSTER_TYPE_UNDEAD@CRYSTAL_WHITE@M037_Type@D3_Name@");
                break;
            case Monster.MonsterList.MON034_MUSHROOM_MAN:
                newMon.setMonsterByString(ID, "M034@11@195.333333333333@10.5@3.5@10.5@18.5@1.4@0@0@0@0@80@MONSTER_TYPE_MAGIC_CREATURE@CRYSTAL_WHITE@M057_Type@D3_Name@");
                break;
            case Monster.MonsterList.MON035_MUSHROOM_CHIEF:                
                newMon.setMonsterByString(ID, "M035@14@315.333333333333@12@3.8@12@3.8@1.4@0@0@0@0@80@MONSTER_TYPE_MAGIC_CREATURE@CRYSTAL_PURPLE@M057_Type@D3_Name@");
                break;
            case Monster.MonsterList.MON036_GOBLIN_SCOUT:           
                newMon.setMonsterByString(ID, "M036@13@272@21.5@13.7@11.5@23.7@1.2@0@0@0@0@70@MONSTER_TYPE_HUMANOID@CRYSTAL_PURPLE@M014_Type@D4_Name@");
                break;
            case Monster.MonsterList.MON037_GOBLIN_SHAMAN:                
                newMon.setMonsterByString(ID, "M037@14@315.333333333333@27@3.8@22@3.8@1.1@0@0@0@0@80@MONSTER_TYPE_HUMANOID@CRYSTAL_RED@M014_Type@D4_Name@");
                break;
            case Monster.MonsterList.MON038_CARTER_VULTURE:                
                newMon.setMonsterByString(ID, "M038@14@298.333333333333@27@18.8@20@3.8@1.2@0@0@0@0@50@MONSTER_TYPE_BEAST@CRYSTAL_RED@M054_Type@D4_Name@");
                break;
            case Monster.MonsterList.MON039_LION:                
                newMon.setMonsterByString(ID, "M039@15@362@12.5@8.9@12.5@3.9@1.4@0@0@0@0@100@MONSTER_TYPE_BEAST@CRYSTAL_BLUE@M021_Type@D4_Name@");
                break;
            case Monster.MonsterList.MON040_THIEF:                
                newMon.setMonsterByString(ID, "M040@15@330@12.5@13.9@22.5@3.9@1.2@0@0@0@0@80@MONSTER_TYPE_HUMANOID@CRYSTAL_BLUE@M048_Type@D4_Name@");
                break;
            case Monster.MonsterList.MON041_MOON_WOLF:
                newMon.setMonsterByString(ID, "M041@16@380@23@14@18@4@1.2@0@0@0@0@80@MONSTER_TYPE_BEAST@CRYSTAL_YELLOW@M001_Type@D4_Name@");
                break;
            case Monster.MonsterList.MON042_OGRE:              
                newMon.setMonsterByString(ID, "M042@16@432@5@14@5@16@1.5@0@0@0@0@80@MONSTER_TYPE_HUMANOID@CRYSTAL_YELLOW@M012_Type@D4_Name@");
                break;
            case Monster.MonsterList.MON043_GOBLIN_WARRIOR:
                newMon.setMonsterByString(ID, "M043@16@404@21@9@13@14@1.2@0@0@0@0@80@MONSTER_TYPE_HUMANOID@CRYSTAL_GREEN@M014_Type@D4_Name@");
                break;
            case Monster.MonsterList.MON044_GOBLIN_BOSS:
                newMon.setMonsterByString(ID, "M044@17@485.333333333333@13.5@4.1@13.5@4.1@1.3@0@0@0@0@80@MONSTER_TYPE_HUMANOID@CRYSTAL_GREEN@M014_Type@D4_Name@");
                break;
            case Monster.MonsterList.MON045_MOSQUITO:                
                newMon.setMonsterByString(ID, "M045@13@72@91.5@3.7@91.5@3.7@1.1@0@0@0@0@80@MONSTER_TYPE_BEAST@CRYSTAL_WHITE@M010_Type@D4_Name@");
                break;
            case Monster.MonsterList.MON046_VOODOO_GOBLIN:
                newMon.setMonsterByString(ID, "M046@16@412@28@4@23@4@1.1@0@0@0@0@80@MONSTER_TYPE_HUMANOID@CRYSTAL_WHITE@M014_Type@D4_Name@");
                break;
            case Monster.MonsterList.MON047_SKELETON_SOLDIER:
                newMon.setMonsterByString(ID, "M047@16@362@28@14@13@24@1.2@0@0@0@0@80@MONSTER_TYPE_UNDEAD@CRYSTAL_PURPLE@M035_Type@D4_Name@");
                break;
            case Monster.MonsterList.MON048_FESTER_LADY:
                newMon.setMonsterByString(ID, "M048@16@442@13@16@13@4@1.5@0@0@0@0@100@MONSTER_TYPE_UNDEAD@CRYSTAL_PURPLE@M025_Type@D4_Name@");
                break;
            case Monster.MonsterList.MON049_WAR_BOAR:                
                newMon.setMonsterByString(ID, "M049@16@512@23@9@13@4@1.4@0@0@0@0@80@MONSTER_TYPE_BEAST@CRYSTAL_RED@M016_Type@D4_Name@");
                break;
            case Monster.MonsterList.MON050_CRYSTAL_ANT:                
                newMon.setMonsterByString(ID, "M050@15@362@27.5@3.9@22.5@3.9@1.1@0@0@0@0@80@MONSTER_TYPE_BEAST@CRYSTAL_RED@M038_Type@D4_Name@");
                break;
            case Monster.MonsterList.MON051_FLESH_GOLEM:
                newMon.setMonsterByString(ID, "M051@17@465.333333333333@13.5@9.1@13.5@9.1@1.4@0@0@0@0@80@MONSTER_TYPE_MAGIC_CREATURE@CRYSTAL_BLUE@M022_Type@D4_Name@");
                break;
            case Monster.MonsterList.MON052_TROLL:                
                newMon.setMonsterByString(ID, "M052@16@412@28@4@23@4@1.1@0@0@0@0@80@MONSTER_TYPE_HUMANOID@CRYSTAL_BLUE@M013_Type@D4_Name@");
                break;
            case Monster.MonsterList.MON053_BITING_LEECH:                
                newMon.setMonsterByString(ID, "M053@16@382@13@4@33@4@1@0@0@0@0@80@MONSTER_TYPE_BEAST@CRYSTAL_YELLOW@M050_Type@D5_Name@");
                break;
            case Monster.MonsterList.MON054_HARPY:  
                // Subtype terms do not always follow the M-plus-three-digits pattern. This harpy
                // uses 'M021A_Type', as does MON186_HARPY_QUEEN.
                newMon.setMonsterByString(ID, "M054@17@465.333333333333@13.5@19.1@28.5@4.1@1.1@0@0@0@0@80@MONSTER_TYPE_BEAST@CRYSTAL_YELLOW@M021A_Type@D5_Name@");
                break;
            case Monster.MonsterList.MON055_EVIL_GREMLIN:               
                newMon.setMonsterByString(ID, "M055@17@445.333333333333@13.5@4.1@15.5@9.1@1.1@0@0@0@0@80@MONSTER_TYPE_MAGIC_CREATURE@CRYSTAL_GREEN@M019_Type@D5_Name@");
                break;
            case Monster.MonsterList.MON056_WINGED_BABOON:
                newMon.setMonsterByString(ID, "M056@18@522@14@4.2@19@4.2@1.2@0@0@0@0@80@MONSTER_TYPE_BEAST@CRYSTAL_GREEN@M055_Type@D5_Name@");
                break;
            case Monster.MonsterList.MON057_GIANT_BAT:
                newMon.setMonsterByString(ID, "M057@18@474@14@4.2@24@4.2@0.9@0@0@0@0@80@MONSTER_TYPE_BEAST@CRYSTAL_WHITE@M018_Type@D5_Name@");
                break;
            case Monster.MonsterList.MON058_CRYSTAL_EATER:
                newMon.setMonsterByString(ID, "M058@19@582@14.5@4.3@14.5@19.3@1.5@0@0@0@0@80@MONSTER_TYPE_BEAST@CRYSTAL_WHITE@M038_Type@D5_Name@");
                break;
            case Monster.MonsterList.MON059_FAMILIARS:               
                newMon.setMonsterByString(ID, "M059@12@232@11@3.6@11@3.6@1.2@0@0@0@0@80@MONSTER_TYPE_MAGIC_CREATURE@CRYSTAL_PURPLE@M044_Type@D5_Name@");
                break;
            case Monster.MonsterList.MON060_WILL_O_THE_WISP: 
                newMon.setMonsterByString(ID, "M060@17@165.333333333333@71@51@71@51@1.1@0@0@0@0@100@MONSTER_TYPE_UNDEAD@CRYSTAL_PURPLE@M003_Type@D5_Name@");
                break;
            case Monster.MonsterList.MON061_DEMON_BADGER:               
                newMon.setMonsterByString(ID, "M061@19@555@14.5@14.3@14.5@4.3@1.1@0@0@0@0@80@MONSTER_TYPE_BEAST@CRYSTAL_RED@M052_Type@D5_Name@");
                break;
            case Monster.MonsterList.MON062_BLOOD_WOLF:              
                newMon.setMonsterByString(ID, "M062@20@645.333333333333@15@12.4@15@4.4@1.2@0@0@0@0@80@MONSTER_TYPE_BEAST@CRYSTAL_RED@M001_Type@D5_Name@");
                break;
            case Monster.MonsterList.MON063_BLADE_SPIDER:              
                newMon.setMonsterByString(ID, "M063@19@559@14.5@14.3@14.5@4.3@1.1@0@0@0@0@80@MONSTER_TYPE_BEAST@CRYSTAL_BLUE@M002_Type@D5_Name@");
                break;
            case Monster.MonsterList.MON064_HILL_GIANT:
                newMon.setMonsterByString(ID, "M064@20@945.333333333333@26@4.4@4@4.4@1.2@0@0@0@0@100@MONSTER_TYPE_HUMANOID@CRYSTAL_BLUE@M015_Type@D5_Name@");
                break;
            case Monster.MonsterList.MON065_KILLER_SNAKE:               
                newMon.setMonsterByString(ID, "M065@20@645.333333333333@15@14.4@15@4.4@1.1@0@0@0@0@80@MONSTER_TYPE_BEAST@CRYSTAL_YELLOW@M008_Type@D5_Name@");
                break;
            case Monster.MonsterList.MON066_BURROWING_WORM:               
                newMon.setMonsterByString(ID, "M066@20@499.333333333333@15@0.4@45@0.4@1.1@3200@0@0@0@100@MONSTER_TYPE_BEAST@CRYSTAL_YELLOW@M049_Type@D5_Name@");
                break;
            case Monster.MonsterList.MON067_FLAME_SPIDER:               
                newMon.setMonsterByString(ID, "M067@20@622.333333333333@15@14.4@15@4.4@1.1@0@0@0@0@80@MONSTER_TYPE_BEAST@CRYSTAL_GREEN@M002_Type@D5_Name@");
                break;
            case Monster.MonsterList.MON068_IRON_GOLEM:
                newMon.setMonsterByString(ID, "M068@20@589.333333333333@18@4.4@15@4.4@1.3@0@0@0@0@80@MONSTER_TYPE_MAGIC_CREATURE@CRYSTAL_GREEN@M022_Type@D5_Name@");
                break;
            case Monster.MonsterList.MON069_POISON_SLIME:                
                newMon.setMonsterByString(ID, "M069@19@532@14.5@4.3@2.5@2.3@1.3@0@0@0@0@80@MONSTER_TYPE_MAGIC_CREATURE@CRYSTAL_WHITE@M026_Type@D5_Name@");
                break;
            case Monster.MonsterList.MON070_EVIL_EYE:                
                newMon.setMonsterByString(ID, "M070@20@728.333333333333@15@4.4@31@4.4@1.1@0@0@0@0@100@MONSTER_TYPE_MAGIC_CREATURE@CRYSTAL_WHITE@M006_Type@D5_Name@");
                break;
            case Monster.MonsterList.MON071_ORC_SOLDIER:              
                newMon.setMonsterByString(ID, "M071@20@710.333333333333@15@14.4@15@19.4@1.3@0@0@0@0@80@MONSTER_TYPE_HUMANOID@CRYSTAL_PURPLE@M020_Type@D5_Name@");
                break;
            case Monster.MonsterList.MON072_BRAIN_LEECH:                
                newMon.setMonsterByString(ID, "M072@11@195.333333333333@10.5@3.5@20.5@3.5@1.3@0@0@0@0@80@MONSTER_TYPE_BEAST@CRYSTAL_PURPLE@M050_Type@D1_Name@");
                break;
            case Monster.MonsterList.MON073_GNOLL:               
                newMon.setMonsterByString(ID, "M073@13@285@11.5@11.7@11.5@13.7@1.3@0@0@0@0@80@MONSTER_TYPE_HUMANOID@CRYSTAL_RED@M011_Type@D2_Name@");
                break;
            case Monster.MonsterList.MON074_SPITE_CORPSE:
                newMon.setMonsterByString(ID, "M074@14@329.333333333333@12@3.8@6@18.8@1.5@0@0@0@0@80@MONSTER_TYPE_UNDEAD@CRYSTAL_RED@M025_Type@D3_Name@");
                break;
            case Monster.MonsterList.MON075_POISON_MYCONID:
                newMon.setMonsterByString(ID, "M075@15@362@12.5@3.9@2.5@3.9@1.2@0@0@0@0@80@MONSTER_TYPE_MAGIC_CREATURE@CRYSTAL_BLUE@M057_Type@D4_Name@");
                break;
            case Monster.MonsterList.MON076_DOOM_BAT:              
                newMon.setMonsterByString(ID, "M076@20@645.333333333333@30@4.4@30@4.4@1.1@0@0@0@0@80@MONSTER_TYPE_BEAST@CRYSTAL_BLUE@M051_Type@D5_Name@");
                break;
            case Monster.MonsterList.MON077_ADVENTURER_HUMAN:              
                // Element 16 here is 'D0_Unknown' instead of a numbered name term.
                // setMonsterByString never reads element 16, so the Monster is unaffected.
                newMon.setMonsterByString(ID, "M077@17@482.333333333333@13.5@14.1@13.5@14.1@1.2@0@0@0@0@80@MONSTER_TYPE_HUMANOID@CRYSTAL_YELLOW@M036_Type@D0_Unknown@");
                break;
            case Monster.MonsterList.MON078_ADVENTURER_ELF:              
                newMon.setMonsterByString(ID, "M078@19@429@14.5@19.3@29.5@4.3@1@0@0@0@0@80@MONSTER_TYPE_HUMANOID@CRYSTAL_YELLOW@M036_Type@D0_Unknown@");
                break;
            case Monster.MonsterList.MON079_CROCODILE_OSTRICH:
                newMon.setMonsterByString(ID, "M079@20@725.333333333333@15@4.4@5@19.4@1.2@0@0@0@0@80@MONSTER_TYPE_BEAST@CRYSTAL_GREEN@M054_Type@D1_Name@");
                break;
            case Monster.MonsterList.MON080_WARTS_APE:               
                newMon.setMonsterByString(ID, "M080@21@712@15.5@12.5@15.5@4.5@1.2@0@0@0@0@80@MONSTER_TYPE_BEAST@CRYSTAL_GREEN@M021_Type@D2_Name@");
                break;
            case Monster.MonsterList.MON081_EDEMA_ZOMBIE:
                newMon.setMonsterByString(ID, "M081@22@782@16@4.6@16@19.6@1.5@0@0@0@0@80@MONSTER_TYPE_UNDEAD@CRYSTAL_WHITE@M025_Type@D3_Name@");
                break;
            case Monster.MonsterList.MON082_WINGED_KING:
                newMon.setMonsterByString(ID, "M082@25@1012@17.5@14.9@17.5@4.9@1.2@0@0@0@0@80@MONSTER_TYPE_BEAST@CRYSTAL_WHITE@M055_Type@D4_Name@");
                break;
            case Monster.MonsterList.MON083_DIRE_OGRE:              
                newMon.setMonsterByString(ID, "M083@26@1395.33333333333@8@15@3@15@1.5@0@0@0@0@80@MONSTER_TYPE_HUMANOID@CRYSTAL_PURPLE@M012_Type@D5_Name@");
                break;
            case Monster.MonsterList.MON084_ADVENTURER_DWARF:                
                newMon.setMonsterByString(ID, "M084@27@1332@18.5@5.1@3.5@25.1@1.4@0@0@0@0@80@MONSTER_TYPE_HUMANOID@CRYSTAL_PURPLE@M036_Type@D0_Unknown@");
                break;
            case Monster.MonsterList.MON085_ADVENTURER_ORC:              
                newMon.setMonsterByString(ID, "M085@29@1485.33333333333@19.5@15.3@9.5@5.3@1.2@0@0@0@0@80@MONSTER_TYPE_HUMANOID@CRYSTAL_RED@M036_Type@D0_Unknown@");
                break;
            case Monster.MonsterList.MON086_DIRE_BEAR: 
                newMon.setMonsterByString(ID, "M086@30@1462@10@5.4@10@5.4@1.2@0@0@0@0@80@MONSTER_TYPE_BEAST@CRYSTAL_RED@M021_Type@D1_Name@");
                break;
            case Monster.MonsterList.MON087_LIZARD_BEAST:              
                newMon.setMonsterByString(ID, "M087@32@1833.33333333333@21@5.6@1@5.6@1.6@0@0@0@0@80@MONSTER_TYPE_BEAST@CRYSTAL_BLUE@M021_Type@D2_Name@");
                break;
            case Monster.MonsterList.MON088_RESTLESS_SOUL:                
                newMon.setMonsterByString(ID, "M088@34@282@73@50.8@73@50.8@1.1@0@0@0@0@100@MONSTER_TYPE_UNDEAD@CRYSTAL_BLUE@M003_Type@D3_Name@");
                break;
            case Monster.MonsterList.MON089_MUTATION_GHOUL:               
                newMon.setMonsterByString(ID, "M089@36@2112@23@16@23@6@1.2@0@0@0@0@80@MONSTER_TYPE_UNDEAD@CRYSTAL_YELLOW@M007_Type@D4_Name@");
                break;
            case Monster.MonsterList.MON090_MIND_DEMON: 
                // This is the first record in enum order to parse as MONSTER_TYPE_DEMON, so
                // MON090_MIND_DEMON becomes the first entry of mon_demon.
                newMon.setMonsterByString(ID, "M090@37@2232@23.5@6.1@23.5@6.1@1.2@0@0@0@0@80@MONSTER_TYPE_DEMON@CRYSTAL_YELLOW@M059_Type@D5_Name@");
                break;
            case Monster.MonsterList.MON091_ADVENTURER_PRIEST:               
                newMon.setMonsterByString(ID, "M091@38@1855.33333333333@24@6.2@24@6.2@1.2@0@0@0@0@80@MONSTER_TYPE_HUMANOID@CRYSTAL_GREEN@M036_Type@D0_Unknown@");
                break;
            case Monster.MonsterList.MON092_ADVENTURE_KNIGHT:
                newMon.setMonsterByString(ID, "M092@39@2482@24.5@6.3@24.5@21.3@1.2@0@0@0@0@80@MONSTER_TYPE_HUMANOID@CRYSTAL_GREEN@M036_Type@D0_Unknown@");
                break;
            case Monster.MonsterList.MON093_METAL_SLIME:
                newMon.setMonsterByString(ID, "M093@15@199@12.5@3.9@42.5@3.9@1@500@0@0@0@80@MONSTER_TYPE_MAGIC_CREATURE@CRYSTAL_WHITE@M026_Type@D1_Name@");
                break;
            case Monster.MonsterList.MON094_MIASMA_SLIME:
                newMon.setMonsterByString(ID, "M094@17@465.333333333333@13.5@4.1@13.5@4.1@1.8@0@0@0@0@80@MONSTER_TYPE_MAGIC_CREATURE@CRYSTAL_WHITE@M026_Type@D2_Name@");
                break;
            case Monster.MonsterList.MON095_SWOOP_LEECH:              
                newMon.setMonsterByString(ID, "M095@20@645.333333333333@15@14.4@25@4.4@1.2@0@0@0@0@80@MONSTER_TYPE_BEAST@CRYSTAL_PURPLE@M050_Type@D3_Name@");
                break;
            case Monster.MonsterList.MON096_VENOM_ZOMBIE:               
                newMon.setMonsterByString(ID, "M096@25@1012@17.5@4.9@17.5@4.9@1.8@0@0@0@0@80@MONSTER_TYPE_UNDEAD@CRYSTAL_PURPLE@M025_Type@D4_Name@");
                break;
            case Monster.MonsterList.MON097_TREEFOLK:              
                newMon.setMonsterByString(ID, "M097@30@1462@20@5.4@1@24.4@1.8@0@0@0@0@80@MONSTER_TYPE_MAGIC_CREATURE@CRYSTAL_RED@M058_Type@D5_Name@");
                break;
            case Monster.MonsterList.MON098_ASSAULT_ZOMBIE:               
                newMon.setMonsterByString(ID, "M098@30@1462@25@5.4@20@5.4@1.1@0@0@0@0@80@MONSTER_TYPE_UNDEAD@CRYSTAL_RED@M025_Type@D1_Name@");
                break;
            case Monster.MonsterList.MON099_STONE_GOLEM:
                newMon.setMonsterByString(ID, "M099@32@1665.33333333333@50@5.6@21@5.6@1.5@0@0@0@0@80@MONSTER_TYPE_MAGIC_CREATURE@CRYSTAL_BLUE@M022_Type@D2_Name@");
                break;
            case Monster.MonsterList.MON100_BLAZE_LION:
                newMon.setMonsterByString(ID, "M100@34@1882@22@10.8@22@5.8@1.3@0@0@0@0@80@MONSTER_TYPE_BEAST@CRYSTAL_BLUE@M055_Type@D3_Name@");
                break;
            case Monster.MonsterList.MON101_CYCLOPS:             
                newMon.setMonsterByString(ID, "M101@36@2112@23@14@23@21@1.5@0@0@0@0@80@MONSTER_TYPE_HUMANOID@CRYSTAL_YELLOW@M015_Type@D4_Name@");
                break;
            case Monster.MonsterList.MON102_SUCCUBUS:  
                newMon.setMonsterByString(ID, "M102@38@2355.33333333333@24@6.2@34@6.2@1.2@0@0@0@0@80@MONSTER_TYPE_DEMON@CRYSTAL_YELLOW@M059_Type@D5_Name@");
                break;
            case Monster.MonsterList.MON103_CAT_SITH: 
                // Parses as a demon and joins mon_demon after MON090 and MON102. It is also a
                // shared-speak image case, looking up 'M103_Speak'.
                newMon.setMonsterByString(ID, "M103@40@2612@35@16.4@85@16.4@0.9@0@1234@0@0@80@MONSTER_TYPE_DEMON@CRYSTAL_RED@M039_Type@D1_Name@");
                break;
            case Monster.MonsterList.MON104_BEHEMOTH:
                newMon.setMonsterByString(ID, "M104@40@4612@35@16.4@35@66.4@1.6@0@0@0@0@80@MONSTER_TYPE_BEAST@CRYSTAL_YELLOW@M062_Type@D2_Name@");
                break;
            case Monster.MonsterList.MON105_ABOMINATION:              
                newMon.setMonsterByString(ID, "M105@40@3612@35@66.4@35@16.4@1.6@0@0@0@0@80@MONSTER_TYPE_DEMON@CRYSTAL_PURPLE@M063_Type@D3_Name@");
                break;
            case Monster.MonsterList.MON106_FLOWER_QUEEN:               
                newMon.setMonsterByString(ID, "M106@40@3112@40@21.4@40@21.4@1@0@0@0@0@80@MONSTER_TYPE_MAGIC_CREATURE@CRYSTAL_GREEN@M023_Type@D4_Name@");
                break;
            case Monster.MonsterList.MON107_SPIDER_QUEEN:      
                newMon.setMonsterByString(ID, "M107@40@2612@40@21.4@40@21.4@1@0@0@0@0@80@MONSTER_TYPE_DEMON@CRYSTAL_BLUE@M039_Type@D5_Name@");
                break;
            case Monster.MonsterList.MON108_LIZARDMAN:              
                newMon.setMonsterByString(ID, "M108@20@695.333333333333@45@14.4@15@4.4@1.2@0@0@0@0@80@MONSTER_TYPE_HUMANOID@CRYSTAL_GREEN@M011_Type@D6_Name@");
                break;
            case Monster.MonsterList.MON109_LIZARD_WITCH_DOCTOR:                
                newMon.setMonsterByString(ID, "M109@21@712@45.5@4.5@15.5@4.5@1.4@0@0@0@0@80@MONSTER_TYPE_HUMANOID@CRYSTAL_GREEN@M011_Type@D6_Name@");
                break;
            case Monster.MonsterList.MON110_SPECTER:             
                newMon.setMonsterByString(ID, "M110@20@723.333333333333@25@4.4@45@4.4@1@0@0@0@0@80@MONSTER_TYPE_UNDEAD@CRYSTAL_PURPLE@M037_Type@D6_Name@");
                break;
            case Monster.MonsterList.MON111_BONE_MAGE:               
                newMon.setMonsterByString(ID, "M111@22@932@31@24.6@16@4.6@1@0@0@0@0@90@MONSTER_TYPE_UNDEAD@CRYSTAL_BLUE@M035_Type@D6_Name@");
                break;
            case Monster.MonsterList.MON112_SWAMP_SLIME:               
                newMon.setMonsterByString(ID, "M112@21@412@15.5@4.5@15.5@4.5@1.6@0@0@0@0@80@MONSTER_TYPE_MAGIC_CREATURE@CRYSTAL_YELLOW@M026_Type@D6_Name@");
                break;
            case Monster.MonsterList.MON113_MANEATING_PLANT:               
                newMon.setMonsterByString(ID, "M113@22@819@36@4.6@6@20.6@1.3@0@0@0@0@80@MONSTER_TYPE_MAGIC_CREATURE@CRYSTAL_WHITE@M023_Type@D6_Name@");
                break;
            case Monster.MonsterList.MON114_GHOST_RAT:                
                newMon.setMonsterByString(ID, "M114@22@592@16@4.6@46@4.6@1@0@0@0@0@80@MONSTER_TYPE_BEAST@CRYSTAL_RED@M004_Type@D6_Name@");
                break;
            case Monster.MonsterList.MON115_SIN_FETUS:               
                newMon.setMonsterByString(ID, "M115@23@1000.33333333333@10@10@10@10@1.2@0@0@0@0@80@MONSTER_TYPE_DEMON@CRYSTAL_RED@M063_Type@D6_Name@");
                break;
            case Monster.MonsterList.MON116_LIZARD_ENCHANTER:                
                newMon.setMonsterByString(ID, "M116@22@782@39@4.6@16@4.6@1.3@0@0@0@0@80@MONSTER_TYPE_HUMANOID@CRYSTAL_GREEN@M011_Type@D6_Name@");
                break;
            case Monster.MonsterList.MON117_HYDRA:             
                newMon.setMonsterByString(ID, "M117@40@3612@100@26.4@5@36.4@1.6@0@0@0@0@100@MONSTER_TYPE_BEAST@CRYSTAL_PURPLE@M065_Type@D6_Name@");
                break;
            case Monster.MonsterList.MON118_BONE_GUARD:              
                newMon.setMonsterByString(ID, "M118@21@712@55.5@19.5@15.5@39.5@1.2@0@0@0@0@80@MONSTER_TYPE_UNDEAD@CRYSTAL_PURPLE@M035_Type@D6_Name@");
                break;
            case Monster.MonsterList.MON119_WRAITH_BAT:             
                newMon.setMonsterByString(ID, "M119@20@645.333333333333@30@4.4@35@4.4@1@0@0@0@0@80@MONSTER_TYPE_UNDEAD@CRYSTAL_BLUE@M051_Type@D6_Name@");
                break;
            case Monster.MonsterList.MON120_GRIZZLY_BEAR:              
                newMon.setMonsterByString(ID, "M120@23@975.333333333333@26.5@14.7@6.5@4.7@1.2@0@0@0@0@80@MONSTER_TYPE_BEAST@CRYSTAL_RED@M021_Type@D6_Name@");
                break;
            case Monster.MonsterList.MON121_LIZARD_SCOUT:
                newMon.setMonsterByString(ID, "M121@24@932@42@14.8@17@4.8@1.1@0@0@0@0@80@MONSTER_TYPE_HUMANOID@CRYSTAL_GREEN@M011_Type@D6_Name@");
                break;
            case Monster.MonsterList.MON122_BANDIT:              
                newMon.setMonsterByString(ID, "M122@24@932@27@9.8@22@4.8@1@0@0@0@0@80@MONSTER_TYPE_HUMANOID@CRYSTAL_BLUE@M048_Type@D6_Name@");
                break;
            case Monster.MonsterList.MON123_MIDNIGHT_TROLL:               
                newMon.setMonsterByString(ID, "M123@25@1512@40.5@4.9@17.5@4.9@1.5@0@0@0@0@80@MONSTER_TYPE_HUMANOID@CRYSTAL_YELLOW@M013_Type@D6_Name@");
                break;
            case Monster.MonsterList.MON124_DRYAD:              
                newMon.setMonsterByString(ID, "M124@24@882@32@4.8@32@4.8@1@0@0@0@0@80@MONSTER_TYPE_MAGIC_CREATURE@CRYSTAL_GREEN@M023_Type@D6_Name@");
                break;
            case Monster.MonsterList.MON125_DEVOURING_SNAIL:                
                newMon.setMonsterByString(ID, "M125@25@1612@17.5@4.9@7.5@24.9@1.6@0@0@0@0@100@MONSTER_TYPE_BEAST@CRYSTAL_WHITE@M032_Type@D6_Name@");
                break;
            case Monster.MonsterList.MON126_KILLER_MOSQUITO:               
                newMon.setMonsterByString(ID, "M126@25@975@27.5@6.9@17.5@4.9@1@0@0@0@0@80@MONSTER_TYPE_BEAST@CRYSTAL_RED@M010_Type@D6_Name@");
                break;
            case Monster.MonsterList.MON127_LARVAL_PARASITE:                
                newMon.setMonsterByString(ID, "M127@25@1132@42.5@0.9@0.5@0.9@1@0@0@0@0@90@MONSTER_TYPE_MAGIC_CREATURE@CRYSTAL_PURPLE@M043_Type@D6_Name@");
                break;
            case Monster.MonsterList.MON128_CURSED_HOUND:              
                newMon.setMonsterByString(ID, "M128@25@1012@37.5@14.9@27.5@4.9@1.2@0@0@0@0@80@MONSTER_TYPE_BEAST@CRYSTAL_GREEN@M055_Type@D6_Name@");
                break;
            case Monster.MonsterList.MON129_IMP:              
                newMon.setMonsterByString(ID, "M129@25@812@47.5@4.9@47.5@4.9@1@0@0@0@0@80@MONSTER_TYPE_DEMON@CRYSTAL_RED@M060_Type@D6_Name@");
                break;
            case Monster.MonsterList.MON130_LAMENT_TROLL:             
                newMon.setMonsterByString(ID, "M130@30@2062@60@15.4@10@15.4@1.5@0@0@0@0@80@MONSTER_TYPE_HUMANOID@CRYSTAL_YELLOW@M013_Type@D6_Name@");
                break;
            case Monster.MonsterList.MON131_HELL_HOUND:             
                newMon.setMonsterByString(ID, "M131@35@1995.33333333333@52.5@35.9@22.5@5.9@1@0@0@0@0@80@MONSTER_TYPE_BEAST@CRYSTAL_PURPLE@M055_Type@D6_Name@");
                break;
            case Monster.MonsterList.MON133_ARCHELON:
                newMon.setMonsterByString(ID, "M133@45@8312@27.5@16.9@7.5@99.9@1.6@0@0@0@0@100@MONSTER_TYPE_BEAST@CRYSTAL_YELLOW@M062_Type@D6_Name@");
                break;
            case Monster.MonsterList.MON136_ORC_SOULPRIEST:
                newMon.setMonsterByString(ID, "M136@60@5862@50@8.4@50@8.4@1@0@0@0@0@80@MONSTER_TYPE_HUMANOID@CRYSTAL_GREEN@M020_Type@D5_Name@");
                break;
            case Monster.MonsterList.MON138_ANCIENT_DEVIL: 
                newMon.setMonsterByString(ID, "M138@70@9999@666@0.4@40@29.4@1.2@0@0@0@0@100@MONSTER_TYPE_DEMON@CRYSTAL_PURPLE@M061_Type@D0_Unknown@");
                break;
            case Monster.MonsterList.MON139_OUTSIDER:              
                newMon.setMonsterByString(ID, "M139@30@637@45@1.4@20@1.4@1@0@0@0@0@100@MONSTER_TYPE_MAGIC_CREATURE@CRYSTAL_PURPLE@M040_Type@D0_Unknown@");
                break;
            case Monster.MonsterList.MON140_HELL_BEAST:              
                // Element 16 here is 'EndlessTower_Name' and is skipped like the other element-16
                // variants. Its Type token, MONSTER_TYPE_UNDEAD, places MON140_HELL_BEAST in
                // mon_undead.
                newMon.setMonsterByString(ID, "M140@40@3112@50@16.4@25@16.4@1.2@0@0@0@0@80@MONSTER_TYPE_UNDEAD@CRYSTAL_PURPLE@M063_Type@EndlessTower_Name@");
                break;
            case Monster.MonsterList.MON141_DEATH_CLAW:              
                newMon.setMonsterByString(ID, "M141@40@2612@75@18.4@75@1.4@1@0@0@0@0@80@MONSTER_TYPE_UNDEAD@CRYSTAL_PURPLE@M063_Type@EndlessTower_Name@");
                break;
            case Monster.MonsterList.MON142_GHOST_JELLYFISH:              
                newMon.setMonsterByString(ID, "M142@35@1495.33333333333@62.5@5.9@12.5@5.9@2@0@0@0@0@80@MONSTER_TYPE_MAGIC_CREATURE@CRYSTAL_BLUE@M044_Type@EndlessTower_Name@");
                break;
            case Monster.MonsterList.MON143_BONE_PILLAR:              
                newMon.setMonsterByString(ID, "M143@40@2575@85@0.4@1@36.4@1.5@0@0@0@0@80@MONSTER_TYPE_MAGIC_CREATURE@CRYSTAL_WHITE@M045_Type@EndlessTower_Name@");
                break;
            case Monster.MonsterList.MON144_WATCHER:              
                newMon.setMonsterByString(ID, "M144@40@2489@75@6.4@25@6.4@1@0@0@0@0@100@MONSTER_TYPE_MAGIC_CREATURE@CRYSTAL_WHITE@M045_Type@EndlessTower_Name@");
                break;
            case Monster.MonsterList.MON145_KILLER_JOKER:              
                newMon.setMonsterByString(ID, "M145@40@2575@75@31.4@25@9.4@0.6@0@0@0@0@100@MONSTER_TYPE_MAGIC_CREATURE@CRYSTAL_PURPLE@M045_Type@EndlessTower_Name@");
                break;
            case Monster.MonsterList.MON146_EXECUTIONER:
                newMon.setMonsterByString(ID, "M146@40@3112@50@41.4@25@6.4@1@0@0@0@0@80@MONSTER_TYPE_HUMANOID@CRYSTAL_YELLOW@M064_Type@EndlessTower_Name@");
                break;
            case Monster.MonsterList.MON147_ENCHANTER:
                newMon.setMonsterByString(ID, "M147@40@1962@105@0.4@5@0.4@1.2@0@0@0@0@80@MONSTER_TYPE_HUMANOID@CRYSTAL_BLUE@M064_Type@EndlessTower_Name@");
                break;
            case Monster.MonsterList.MON148_CURSED_SOLDIER:
                newMon.setMonsterByString(ID, "M148@40@2862@65@16.4@25@16.4@1.3@0@0@0@0@80@MONSTER_TYPE_HUMANOID@CRYSTAL_RED@M064_Type@EndlessTower_Name@");
                break;
            case Monster.MonsterList.MON149_DEATHBRINGER:              
                newMon.setMonsterByString(ID, "M149@45@3275@97.5@11.9@27.5@21.9@1@0@0@0@0@100@MONSTER_TYPE_UNDEAD@CRYSTAL_PURPLE@M063_Type@EndlessTower_Name@");
                break;
            case Monster.MonsterList.MON150_SHIELD_BEAST:              
                newMon.setMonsterByString(ID, "M150@40@2412@35@0.4@0@96.4@1.5@0@0@0@0@80@MONSTER_TYPE_BEAST@CRYSTAL_GREEN@M047_Type@EndlessTower_Name@");
                break;
            case Monster.MonsterList.MON151_OUTSIDER_WALKER:               
                newMon.setMonsterByString(ID, "M151@30@737@45@1.4@40@1.4@1@0@0@0@0@100@MONSTER_TYPE_MAGIC_CREATURE@CRYSTAL_PURPLE@M040_Type@D0_Unknown@");
                break;
            case Monster.MonsterList.MON152_GHAST:               
                newMon.setMonsterByString(ID, "M152@30@1462@50@15.4@20@5.4@1.2@0@0@0@0@80@MONSTER_TYPE_UNDEAD@CRYSTAL_PURPLE@M007_Type@D7_Name@");
                break;
            case Monster.MonsterList.MON153_LIZARD_WARRIOR:             
                newMon.setMonsterByString(ID, "M153@29@1625.33333333333@64.5@15.3@19.5@5.3@1.3@0@0@0@0@80@MONSTER_TYPE_HUMANOID@CRYSTAL_GREEN@M011_Type@D7_Name@");
                break;
            case Monster.MonsterList.MON154_GOBLIN_TINKER:              
                newMon.setMonsterByString(ID, "M154@31@1562@80.5@5.5@40.5@5.5@1.4@0@0@0@0@80@MONSTER_TYPE_HUMANOID@CRYSTAL_YELLOW@M014_Type@D7_Name@");
                break;
            case Monster.MonsterList.MON155_GOBLIN_ENGINEER:              
                newMon.setMonsterByString(ID, "M155@32@2265.33333333333@91@5.6@36@5.6@1.4@0@0@0@0@100@MONSTER_TYPE_HUMANOID@CRYSTAL_YELLOW@M014_Type@D7_Name@");
                break;
            case Monster.MonsterList.MON156_GOBLIN_CAPTAIN:               
                newMon.setMonsterByString(ID, "M156@30@1762@48@10.4@20@20.4@1.2@0@0@0@0@80@MONSTER_TYPE_HUMANOID@CRYSTAL_YELLOW@M014_Type@D7_Name@");
                break;
            case Monster.MonsterList.MON157_GOBLIN_WAR_MACHINE:             
                newMon.setMonsterByString(ID, "M157@32@2165.33333333333@96@5.6@61@45.6@1.3@0@0@0@0@80@MONSTER_TYPE_HUMANOID@CRYSTAL_YELLOW@M014_Type@D7_Name@");
                break;
            case Monster.MonsterList.MON158_GOBLIN_OVERLORD:              
                newMon.setMonsterByString(ID, "M158@33@3544@71.5@5.7@21.5@30.7@1.4@0@0@0@0@100@MONSTER_TYPE_HUMANOID@CRYSTAL_YELLOW@M014_Type@D7_Name@");
                break;
            case Monster.MonsterList.MON159_DIRE_BOAR: 
                newMon.setMonsterByString(ID, "M159@27@1982@53.5@15.1@18.5@5.1@1.4@0@0@0@0@80@MONSTER_TYPE_BEAST@CRYSTAL_GREEN@M016_Type@D7_Name@");
                break;
            case Monster.MonsterList.MON160_CRAZY_GREMLIN: 
                newMon.setMonsterByString(ID, "M160@28@1272@38@5.2@19@5.2@1.2@0@0@0@0@80@MONSTER_TYPE_MAGIC_CREATURE@CRYSTAL_BLUE@M019_Type@D7_Name@");
                break;
            case Monster.MonsterList.MON161_ORC_GENERAL:              
                newMon.setMonsterByString(ID, "M161@35@3990.33333333333@102.5@30.9@22.5@5.9@1.2@0@0@0@0@80@MONSTER_TYPE_HUMANOID@CRYSTAL_RED@M020_Type@D7_Name@");
                break;
            case Monster.MonsterList.MON162_ORC_LIEUTENANT: 
                newMon.setMonsterByString(ID, "M162@30@2112@95@5.4@20@55.4@1.5@0@0@0@0@80@MONSTER_TYPE_HUMANOID@CRYSTAL_RED@M020_Type@D7_Name@");
                break;
            case Monster.MonsterList.MON163_ORC_CHAMPION:
                newMon.setMonsterByString(ID, "M163@26@1595.33333333333@78@20@48@10@1.5@0@0@0@0@80@MONSTER_TYPE_HUMANOID@CRYSTAL_RED@M020_Type@D7_Name@");
                break;
            case Monster.MonsterList.MON164_ORC_SHAMAN:             
                newMon.setMonsterByString(ID, "M164@33@1972@87.5@5.7@6.5@5.7@1.5@0@0@0@0@80@MONSTER_TYPE_HUMANOID@CRYSTAL_PURPLE@M020_Type@D7_Name@");
                break;
            case Monster.MonsterList.MON165_FILTHY_VULTURE:              
                newMon.setMonsterByString(ID, "M165@25@1012@42.5@19.9@25.5@4.9@1.2@0@0@0@0@80@MONSTER_TYPE_BEAST@CRYSTAL_WHITE@M054_Type@D7_Name@");
                break;
            case Monster.MonsterList.MON166_ASH_SLIME:               
                newMon.setMonsterByString(ID, "M166@29@1024@38.5@5.3@19.5@5.3@1.5@0@0@0@0@80@MONSTER_TYPE_MAGIC_CREATURE@CRYSTAL_WHITE@M026_Type@D7_Name@");
                break;
            case Monster.MonsterList.MON167_RESENTMENT_AGGREGATE:              
                newMon.setMonsterByString(ID, "M167@35@1995.33333333333@57.5@15.9@2.5@0.9@1.3@0@0@0@0@80@MONSTER_TYPE_UNDEAD@CRYSTAL_PURPLE@M037_Type@D7_Name@");
                break;
            case Monster.MonsterList.MON168_EVIL_FAMILIARS:                
                newMon.setMonsterByString(ID, "M168@30@1462@50@5.4@20@5.4@1.5@0@0@0@0@80@MONSTER_TYPE_MAGIC_CREATURE@CRYSTAL_BLUE@M044_Type@D7_Name@");
                break;
            case Monster.MonsterList.MON169_CRYSTAL_ASSAULTER:             
                newMon.setMonsterByString(ID, "M169@30@662@40@5.4@20@5.4@1.3@0@0@0@0@80@MONSTER_TYPE_BEAST@CRYSTAL_GREEN@M038_Type@D7_Name@");
                break;
            case Monster.MonsterList.MON170_WINGED_LIZARD: 
                newMon.setMonsterByString(ID, "M170@28@1772@79@5.2@39@5.2@1.2@0@0@0@0@80@MONSTER_TYPE_BEAST@CRYSTAL_YELLOW@M065_Type@D7_Name@");
                break;
            case Monster.MonsterList.MON171_WICKED_GNOLL:
                // MON171_WICKED_GNOLL parses as humanoid. Its enum value is 175, so that integer,
                // not 171, is what the owned lists must hold for it.
                newMon.setMonsterByString(ID, "M171@24@932@41@4.8@47@44.8@1.2@0@100@0@5@80@MONSTER_TYPE_HUMANOID@CRYSTAL_RED@M011_Type@D0_Unknown@");
                break;
            case Monster.MonsterList.MON172_LIZARDMAN_THUG:            
                newMon.setMonsterByString(ID, "M172@30@1462@50@5.4@50@50.4@1.2@0@0@0@0@80@MONSTER_TYPE_HUMANOID@CRYSTAL_GREEN@M011_Type@D0_Unknown@");
                break;
            case Monster.MonsterList.MON173_TWISTED_GIANT:                
                newMon.setMonsterByString(ID, "M173@50@6595.33333333333@60@27.4@30@47.4@1.3@0@0@0@0@100@MONSTER_TYPE_HUMANOID@CRYSTAL_BLUE@M015_Type@D7_Name@");
                break;
            case Monster.MonsterList.MON174_CENTAUR:               
                newMon.setMonsterByString(ID, "M174@35@1995.33333333333@92.5@5.9@22.5@5.9@1.2@0@0@0@0@80@MONSTER_TYPE_HUMANOID@CRYSTAL_GREEN@M000_Type@D8_Name@");
                break;
            case Monster.MonsterList.MON175_CENTAUR_GUARD:              
                newMon.setMonsterByString(ID, "M175@35@2995.33333333333@32.5@15.9@32.5@15.9@1.1@0@0@0@0@95@MONSTER_TYPE_HUMANOID@CRYSTAL_GREEN@M000_Type@D8_Name@");
                break;
            case Monster.MonsterList.MON176_CLEAVER_SPIDER:               
                newMon.setMonsterByString(ID, "M176@37@3332@23.5@6.1@68.5@6.1@1.2@0@0@0@0@95@MONSTER_TYPE_BEAST@CRYSTAL_WHITE@M002_Type@D8_Name@");
                break;
            case Monster.MonsterList.MON177_STING_SPIDER:               
                newMon.setMonsterByString(ID, "M177@35@995.333333333333@66.5@5.9@82.5@5.9@0.5@0@0@0@0@80@MONSTER_TYPE_BEAST@CRYSTAL_WHITE@M002_Type@D8_Name@");
                break;
            case Monster.MonsterList.MON178_HIVE_SPIDER:              
                newMon.setMonsterByString(ID, "M178@38@3355.33333333333@72@6.2@4@6.2@1.4@0@0@0@0@95@MONSTER_TYPE_BEAST@CRYSTAL_YELLOW@M002_Type@D8_Name@");
                break;
            case Monster.MonsterList.MON179_BAD_EIGHT_FEET:              
                newMon.setMonsterByString(ID, "M179@37@2232@69.5@26.1@23.5@6.1@1.1@0@0@0@0@95@MONSTER_TYPE_BEAST@CRYSTAL_YELLOW@M002_Type@D8_Name@");
                break;
            case Monster.MonsterList.MON180_HUMAN_ROBBER:               
                newMon.setMonsterByString(ID, "M180@37@932@73.5@6.1@33.5@6.1@1.2@0@0@0@0@90@MONSTER_TYPE_HUMANOID@CRYSTAL_YELLOW@M009_Type@D8_Name@");
                break;
            case Monster.MonsterList.MON181_DEVOURER:              
                newMon.setMonsterByString(ID, "M181@39@3482@72.5@6.3@24.5@6.3@1.2@0@0@0@0@95@MONSTER_TYPE_BEAST@CRYSTAL_RED@M049_Type@D8_Name@");
                break;
            case Monster.MonsterList.MON182_TEARING_PARROT: 
                newMon.setMonsterByString(ID, "M182@37@2232@69.5@21.1@23.5@16.1@1.2@0@0@0@0@80@MONSTER_TYPE_BEAST@CRYSTAL_RED@M054_Type@D8_Name@");
                break;
            case Monster.MonsterList.MON183_ADULT_PARASITE:              
                newMon.setMonsterByString(ID, "M183@38@2355.33333333333@144@31.2@4@6.2@1.1@0@0@0@0@95@MONSTER_TYPE_MAGIC_CREATURE@CRYSTAL_BLUE@M043_Type@D8_Name@");
                break;
            case Monster.MonsterList.MON184_MUTANT_BEAR:              
                newMon.setMonsterByString(ID, "M184@38@7355.33333333333@144@31.2@4@13.2@1.4@0@0@0@0@95@MONSTER_TYPE_BEAST@CRYSTAL_GREEN@M021_Type@D8_Name@");
                break;
            case Monster.MonsterList.MON185_NOYLES_TIGER:                
                newMon.setMonsterByString(ID, "M185@37@3232@69.5@6.1@23.5@6.1@1.2@0@0@0@0@80@MONSTER_TYPE_BEAST@CRYSTAL_RED@M021_Type@D8_Name@");
                break;
            case Monster.MonsterList.MON186_HARPY_QUEEN:              
                newMon.setMonsterByString(ID, "M186@38@4505.33333333333@96@26.2@64@6.2@1.2@0@0@0@0@95@MONSTER_TYPE_BEAST@CRYSTAL_RED@M021A_Type@D8_Name@");
                break;
            case Monster.MonsterList.MON187_MYCONIDMASS:              
                newMon.setMonsterByString(ID, "M187@35@1995.33333333333@22.5@5.9@22.5@5.9@1.2@0@0@0@0@95@MONSTER_TYPE_MAGIC_CREATURE@CRYSTAL_WHITE@M057_Type@D8_Name@");
                break;
            case Monster.MonsterList.MON188_ENT:              
                newMon.setMonsterByString(ID, "M188@40@10612@125@6.4@5@41.4@1.6@0@0@0@0@95@MONSTER_TYPE_MAGIC_CREATURE@CRYSTAL_GREEN@M058_Type@D8_Name@");
                break;
            case Monster.MonsterList.MON189_REAPER:              
                newMon.setMonsterByString(ID, "M189@35@9995.33333333333@22.5@5.9@2.5@40.9@1.6@0@0@0@0@80@MONSTER_TYPE_MAGIC_CREATURE@CRYSTAL_PURPLE@M058_Type@D8_Name@");
                break;
            case Monster.MonsterList.MON190_BLOOD_FLOWER:              
                newMon.setMonsterByString(ID, "M190@35@1495.33333333333@66.5@5.9@22.5@5.9@1.1@0@0@0@0@80@MONSTER_TYPE_MAGIC_CREATURE@CRYSTAL_WHITE@M023_Type@D8_Name@");
                break;
            case Monster.MonsterList.MON191_BITING_SEED:             
                newMon.setMonsterByString(ID, "M191@35@995.333333333333@272.5@5.9@22.5@5.9@0.9@0@0@0@0@80@MONSTER_TYPE_MAGIC_CREATURE@CRYSTAL_WHITE@M023_Type@D8_Name@");
                break;
            case Monster.MonsterList.MON192_DEMON: 
                newMon.setMonsterByString(ID, "M192@39@3682@66.6@6.6@66.6@66.6@1.2@0@0@0@0@95@MONSTER_TYPE_DEMON@CRYSTAL_PURPLE@M024_Type@D8_Name@");
                break;
            case Monster.MonsterList.MON193_SUCCUBUS:                
                newMon.setMonsterByString(ID, "M193@40@4112@666@6.4@90@6.4@1@0@0@0@0@95@MONSTER_TYPE_DEMON@CRYSTAL_PURPLE@M059_Type@D8_Name@");
                break;
            case Monster.MonsterList.MON194_RANCIDITY_SLIME:               
                newMon.setMonsterByString(ID, "M194@35@1495.33333333333@47.5@5.9@22.5@5.9@1.2@0@0@0@0@95@MONSTER_TYPE_MAGIC_CREATURE@CRYSTAL_BLUE@M026_Type@D8_Name@");
                break;
            case Monster.MonsterList.MON195_WRAITH:               
                // MON195_WRAITH and MON196 share 'M037_Type' with the ghosts, so several undead
                // show the same localized subtype.
                newMon.setMonsterByString(ID, "M195@36@2112@223@6@46@1@1@0@0@0@0@100@MONSTER_TYPE_UNDEAD@CRYSTAL_PURPLE@M037_Type@D8_Name@");
                break;
            case Monster.MonsterList.MON196_DEATH_SPECTER:              
                newMon.setMonsterByString(ID, "M196@40@4112@75@6.4@50@6.4@1.2@0@0@0@0@95@MONSTER_TYPE_UNDEAD@CRYSTAL_PURPLE@M037_Type@D8_Name@");
                break;
            case Monster.MonsterList.MON197_SOUL_RIPPER:              
                newMon.setMonsterByString(ID, "M197@45@50312@365@0.9@127.5@0.9@1.2@0@0@0@0@100@MONSTER_TYPE_UNDEAD@CRYSTAL_PURPLE@M039_Type@D8_Name@");
                break;
            case Monster.MonsterList.MON198_GROSS_TICK:              
                newMon.setMonsterByString(ID, "M198@30@462@100@0.4@0@0.4@1.2@0@0@0@0@100@MONSTER_TYPE_BEAST@CRYSTAL_GREEN@M002_Type@D9_Name@");
                break;
            case Monster.MonsterList.MON199_OGRE_PATRIARCH:              
                newMon.setMonsterByString(ID, "M199@40@8012@125@26.4@5@6.4@1.5@0@0@0@0@100@MONSTER_TYPE_HUMANOID@CRYSTAL_RED@M012_Type@D9_Name@");
                break;
            case Monster.MonsterList.MON200_BLACKFEATHER_PARROT: 
                newMon.setMonsterByString(ID, "M200@41@4095.33333333333@125.5@6.5@25.5@60.5@1.2@0@0@0@0@100@MONSTER_TYPE_BEAST@CRYSTAL_YELLOW@M054_Type@D9_Name@");
                break;
            case Monster.MonsterList.MON135_WYVERN:              
                newMon.setMonsterByString(ID, "M135@42@5764@176@6.6@26@6.6@1.2@0@0@0@0@80@MONSTER_TYPE_BEAST@CRYSTAL_WHITE@M065_Type@D9_Name@");
                break;
            case Monster.MonsterList.MON201_SEARING_SPIDER:              
                newMon.setMonsterByString(ID, "M201@40@2612@143@1.4@35@6.4@1.2@0@0@0@0@100@MONSTER_TYPE_BEAST@CRYSTAL_GREEN@M002_Type@D9_Name@");
                break;
            case Monster.MonsterList.MON202_FRANTIC_EYE:              
                newMon.setMonsterByString(ID, "M202@43@6044@185.5@1.7@2.5@0.7@1.3@0@0@0@0@100@MONSTER_TYPE_MAGIC_CREATURE@CRYSTAL_BLUE@M006_Type@D9_Name@");
                break;
            case Monster.MonsterList.MON203_SABER_TOOTHED_TIGER:               
                newMon.setMonsterByString(ID, "M203@43@4922@126.5@16.7@26.5@6.7@1.2@0@0@0@0@100@MONSTER_TYPE_BEAST@CRYSTAL_WHITE@M021_Type@D9_Name@");
                break;
            case Monster.MonsterList.MON204_PATHOGENER:              
                newMon.setMonsterByString(ID, "M204@44@6330.33333333333@177@6.8@70@6.8@1.1@0@0@0@0@100@MONSTER_TYPE_BEAST@CRYSTAL_GREEN@M049_Type@D9_Name@");
                break;
            case Monster.MonsterList.MON205_OMINOUS_OGRE:              
                newMon.setMonsterByString(ID, "M205@44@4765.33333333333@127@6.8@7@6.8@1.5@0@0@0@0@100@MONSTER_TYPE_HUMANOID@CRYSTAL_RED@M012_Type@D9_Name@");
                break;
            case Monster.MonsterList.MON206_LICH:              
                newMon.setMonsterByString(ID, "M206@45@6512@185.5@0.9@7.5@0.9@1.2@0@0@0@0@100@MONSTER_TYPE_UNDEAD@CRYSTAL_PURPLE@M067_Type@D9_Name@");
                break;
            case Monster.MonsterList.MON207_NIGHT_DEMON:               
                newMon.setMonsterByString(ID, "M207@45@6768@666@6.9@27.5@6.9@1.2@0@0@0@0@100@MONSTER_TYPE_DEMON@CRYSTAL_PURPLE@M024_Type@D9_Name@");
                break;
            case Monster.MonsterList.MON208_CRYSTAL_CENTIPEDE:              
                newMon.setMonsterByString(ID, "M208@40@3912@125@6.4@25@26.4@1.3@0@0@0@0@100@MONSTER_TYPE_BEAST@CRYSTAL_YELLOW@M038_Type@D9_Name@");
                break;
            case Monster.MonsterList.MON209_CRYSTAL_RAPTOR:               
                newMon.setMonsterByString(ID, "M209@40@3846@125@11.4@35@6.4@1.2@0@0@0@0@100@MONSTER_TYPE_BEAST@CRYSTAL_PURPLE@M038_Type@D9_Name@");
                break;
            case Monster.MonsterList.MON210_FOUL_FETUS:              
                newMon.setMonsterByString(ID, "M210@43@5256@126.5@0.7@0.5@0.7@1@0@0@0@0@100@MONSTER_TYPE_DEMON@CRYSTAL_PURPLE@M063_Type@D9_Name@");
                break;
            case Monster.MonsterList.MON211_LIGHT_ELEMENT:              
                newMon.setMonsterByString(ID, "M211@40@3612@175@16.4@35@16.4@1.2@0@0@0@0@100@MONSTER_TYPE_MAGIC_CREATURE@CRYSTAL_WHITE@M031_Type@D9_Name@");
                break;
            case Monster.MonsterList.MON212_EARTH_ELEMENT:              
                newMon.setMonsterByString(ID, "M212@40@4612@75@6.4@5@46.4@2@0@0@0@0@100@MONSTER_TYPE_MAGIC_CREATURE@CRYSTAL_YELLOW@M031_Type@D9_Name@");
                break;
            case Monster.MonsterList.MON213_WATER_ELEMENTAL:              
                newMon.setMonsterByString(ID, "M213@40@3612@175@26.4@65@0.4@1.2@0@0@0@0@100@MONSTER_TYPE_MAGIC_CREATURE@CRYSTAL_BLUE@M031_Type@D9_Name@");
                break;
            case Monster.MonsterList.MON214_FIRE_ELEMENTAL:               
                newMon.setMonsterByString(ID, "M214@40@4112@175@506.4@45@0.4@1.2@0@0@0@0@100@MONSTER_TYPE_MAGIC_CREATURE@CRYSTAL_RED@M031_Type@D9_Name@");
                break;
            case Monster.MonsterList.MON215_WIND_ELEMENT:               
                newMon.setMonsterByString(ID, "M215@40@3612@225@0.4@85@0.4@1.1@0@0@0@0@100@MONSTER_TYPE_MAGIC_CREATURE@CRYSTAL_GREEN@M031_Type@D9_Name@");
                break;
            case Monster.MonsterList.MON216_DARK_ELEMENTS:              
                newMon.setMonsterByString(ID, "M216@40@4112@175@16.4@35@16.4@1.2@0@0@0@0@100@MONSTER_TYPE_MAGIC_CREATURE@CRYSTAL_PURPLE@M031_Type@D9_Name@");
                break;
            case Monster.MonsterList.MON217_LIZARDMAN_SHAMAN:              
                newMon.setMonsterByString(ID, "M217@45@5812@177.5@6.9@7.5@6.9@1.2@0@0@0@0@100@MONSTER_TYPE_HUMANOID@CRYSTAL_GREEN@M011_Type@D9_Name@");
                break;
            case Monster.MonsterList.MON218_GLOW_SLIME:               
                newMon.setMonsterByString(ID, "M218@40@512@75@6.4@25@6.4@1.2@0@0@0@0@100@MONSTER_TYPE_MAGIC_CREATURE@CRYSTAL_BLUE@M026_Type@D9_Name@");
                break;
            case Monster.MonsterList.MON134_HELL_FLAME: 
                newMon.setMonsterByString(ID, "M134@40@1112@275@11.4@30@6.4@0.8@0@0@0@0@80@MONSTER_TYPE_UNDEAD@CRYSTAL_PURPLE@M003_Type@D9_Name@");
                break;
            case Monster.MonsterList.MON219_DEVIL_FETUS:              
                // Among the elements setMonsterByString reads, this record and MON220's differ
                // only in keyname and Type token. This one becomes a demon; the wyrm below becomes
                // a beast.
                newMon.setMonsterByString(ID, "M219@50@12095.3333333333@180@7.4@1@20.4@1.3@0@0@0@0@100@MONSTER_TYPE_DEMON@CRYSTAL_YELLOW@M065_Type@D9_Name@");
                break;
            case Monster.MonsterList.MON220_OPPRESSIVE_WYRM:              
                newMon.setMonsterByString(ID, "M220@50@12095.3333333333@180@7.4@1@20.4@1.3@0@0@0@0@100@MONSTER_TYPE_BEAST@CRYSTAL_YELLOW@M065_Type@D9_Name@");
                break;
            case Monster.MonsterList.MON221_DWARF_WARRIOR:               
                newMon.setMonsterByString(ID, "M221@45@5312@27.5@6.9@2.5@86.9@1.3@0@0@0@0@100@MONSTER_TYPE_HUMANOID@CRYSTAL_YELLOW@M036_Type@D0_Unknown@");
                break;
            case Monster.MonsterList.MON222_ORC_EXILE:              
                newMon.setMonsterByString(ID, "M222@45@4812@27.5@6.9@27.5@6.9@1.2@0@0@0@0@100@MONSTER_TYPE_HUMANOID@CRYSTAL_GREEN@M036_Type@D0_Unknown@");
                break;
            case Monster.MonsterList.MON223_BLOODY_GOLEM:               
                // The 'OD0_MemorySeeker' token sits at element 16 and is not read.
                // MON223_BLOODY_GOLEM parses as a magic creature and is a shared-speak image case
                // ('M223_Speak').
                newMon.setMonsterByString(ID, "M223@13@272@11.5@3.7@11.5@3.7@1.2@0@0@0@0@100@MONSTER_TYPE_MAGIC_CREATURE@CRYSTAL_GREEN@M023_Type@OD0_MemorySeeker@");
                break;
            case Monster.MonsterList.MON224_SHELL_SLIME:               
                newMon.setMonsterByString(ID, "M224@13@219@17.5@9.7@11.5@8.7@1.3@0@0@0@0@100@MONSTER_TYPE_MAGIC_CREATURE@CRYSTAL_RED@M023_Type@OD0_MemorySeeker@");
                break;
            case Monster.MonsterList.MON225_TERRIFIED_MOUSE:               
                newMon.setMonsterByString(ID, "M225@15@362@22.5@8.9@17.5@3.9@1.2@0@0@0@0@100@MONSTER_TYPE_BEAST@CRYSTAL_GREEN@M010_Type@OD0_MemorySeeker@");
                break;
            case Monster.MonsterList.MON226_SLIME_SCRAP:             
                newMon.setMonsterByString(ID, "M226@23@855.333333333333@16.5@4.7@16.5@4.7@0.9@0@0@0@0@100@MONSTER_TYPE_MAGIC_CREATURE@CRYSTAL_PURPLE@M010_Type@OD0_MemorySeeker@");
                break;
            case Monster.MonsterList.MON227_SLIME_FILTH:              
                newMon.setMonsterByString(ID, "M227@24@832@17@4.8@17@4.8@1.3@0@0@0@0@100@MONSTER_TYPE_MAGIC_CREATURE@CRYSTAL_BLUE@M023_Type@OD0_MemorySeeker@");
                break;
            case Monster.MonsterList.MON228_SLIME_BLOOD:                
                newMon.setMonsterByString(ID, "M228@24@587@17@4.8@17@54.8@1.5@0@0@0@0@100@MONSTER_TYPE_MAGIC_CREATURE@CRYSTAL_GREEN@M049_Type@OD0_MemorySeeker@");
                break;
            case Monster.MonsterList.MON229_SLIME_TENTACLE:               
                newMon.setMonsterByString(ID, "M229@25@1012@17.5@4.9@17.5@54.9@1.3@0@0@0@0@100@MONSTER_TYPE_MAGIC_CREATURE@CRYSTAL_PURPLE@M049_Type@OD0_MemorySeeker@");
                break;
            case Monster.MonsterList.MON230_INCANTATION_TICK:              
                newMon.setMonsterByString(ID, "M230@42@982@126@6.6@26@6.6@1@0@0@0@0@100@MONSTER_TYPE_BEAST@CRYSTAL_YELLOW@M002_Type@D10_Name@");
                break;
            case Monster.MonsterList.MON231_POISON_BUD_TICK:                
                newMon.setMonsterByString(ID, "M231@42@1895@126@6.6@26@6.6@1.2@0@0@0@0@80@MONSTER_TYPE_BEAST@CRYSTAL_GREEN@M002_Type@D10_Name@");
                break;
            case Monster.MonsterList.MON232_SHELL_TICK:               
                newMon.setMonsterByString(ID, "M232@42@2882@144@11.6@26@6.6@1.2@0@0@0@0@100@MONSTER_TYPE_BEAST@CRYSTAL_PURPLE@M002_Type@D10_Name@");
                break;
            case Monster.MonsterList.MON233_SHADOW_MAGGOT:        
                newMon.setMonsterByString(ID, "M233@42@4382@6@6@6@6@1.8@0@0@0@0@100@MONSTER_TYPE_MAGIC_CREATURE@CRYSTAL_PURPLE@M047_Type@D10_Name@");
                break;
            case Monster.MonsterList.MON234_FROST_OGRE:                 
                newMon.setMonsterByString(ID, "M234@45@6712@127.5@26.9@7.5@6.9@1.5@0@0@0@0@100@MONSTER_TYPE_HUMANOID@CRYSTAL_BLUE@M012_Type@D10_Name@");
                break;
            case Monster.MonsterList.MON235_GIANT:              
                newMon.setMonsterByString(ID, "M235@45@9812@107.5@6.9@7.5@66.9@1.4@0@0@0@0@100@MONSTER_TYPE_HUMANOID@CRYSTAL_YELLOW@M015_Type@D10_Name@");
                break;
            case Monster.MonsterList.MON236_GIANT_MAGE:                 
                newMon.setMonsterByString(ID, "M236@45@7812@122.5@6.9@27.5@6.9@1.2@0@0@0@0@100@MONSTER_TYPE_HUMANOID@CRYSTAL_RED@M015_Type@D10_Name@");
                break;
            case Monster.MonsterList.MON237_DOOM_BOAR:                
                newMon.setMonsterByString(ID, "M237@45@5912@97.5@11.9@23.5@12.9@1.2@0@0@0@0@100@MONSTER_TYPE_BEAST@CRYSTAL_WHITE@M016_Type@D10_Name@");
                break;
            case Monster.MonsterList.MON238_ORC_BERSERKER:                
                newMon.setMonsterByString(ID, "M238@45@7970@55@13.8@55@13.8@2.5@0@0@0@0@100@MONSTER_TYPE_HUMANOID@CRYSTAL_PURPLE@M020_Type@D10_Name@");
                break;
            case Monster.MonsterList.MON239_MUDDY_SLIME:        
                newMon.setMonsterByString(ID, "M239@40@912@100@6.4@25@6.4@1@0@0@0@0@100@MONSTER_TYPE_MAGIC_CREATURE@CRYSTAL_YELLOW@M026_Type@D10_Name@");
                break;
            case Monster.MonsterList.MON240_LAVA_SLIME:               
                newMon.setMonsterByString(ID, "M240@45@7312@122.5@6.9@27.5@6.9@1.2@0@0@0@0@100@MONSTER_TYPE_MAGIC_CREATURE@CRYSTAL_RED@M026_Type@D10_Name@");
                break;
            case Monster.MonsterList.MON241_CHLORELLA_SLIME:             
                newMon.setMonsterByString(ID, "M241@43@3522@106.5@11.7@16.5@36.7@1.2@0@0@0@0@100@MONSTER_TYPE_MAGIC_CREATURE@CRYSTAL_GREEN@M026_Type@D10_Name@");
                break;
            case Monster.MonsterList.MON242_WYRM:              
                newMon.setMonsterByString(ID, "M242@45@12624@147.5@9.9@17.5@11.9@1.5@0@0@0@0@100@MONSTER_TYPE_BEAST@CRYSTAL_WHITE@M065_Type@D10_Name@");
                break;
            case Monster.MonsterList.MON243_HELL_WRAITH:             
                newMon.setMonsterByString(ID, "M243@45@5657@283.5@6.9@27.5@6.9@2@0@0@0@0@100@MONSTER_TYPE_UNDEAD@CRYSTAL_PURPLE@M037_Type@D10_Name@");
                break;
            case Monster.MonsterList.MON244_ARCHLICH:             
                newMon.setMonsterByString(ID, "M244@55@9762@348.5@1.9@12.5@1.9@1.2@0@0@0@0@100@MONSTER_TYPE_UNDEAD@CRYSTAL_PURPLE@M067_Type@D10_Name@");
                break;
            case Monster.MonsterList.MON245_CRYSTAL_ALLOSAURUS:               
                newMon.setMonsterByString(ID, "M245@50@16384.3333333333@256@4@128@16@1.2@0@0@0@0@100@MONSTER_TYPE_BEAST@CRYSTAL_BLUE@M038_Type@D10_Name@");
                break;
            case Monster.MonsterList.MON246_CRYSTAL_PHASER:               
                newMon.setMonsterByString(ID, "M246@45@4812@147.5@6.9@77.5@6.9@1.1@0@0@0@0@100@MONSTER_TYPE_MAGIC_CREATURE@CRYSTAL_BLUE@M038_Type@D10_Name@");
                break;
            case Monster.MonsterList.MON247_CRYSTAL_SCORPION:             
                newMon.setMonsterByString(ID, "M247@45@6112@227.5@11.9@2.5@26.9@1.2@0@0@0@0@100@MONSTER_TYPE_BEAST@CRYSTAL_PURPLE@M038_Type@D10_Name@");
                break;
            case Monster.MonsterList.MON248_CRYSTAL_DASHER:              
                newMon.setMonsterByString(ID, "M248@45@7312@77.5@21.9@7.5@31.9@1.3@0@0@0@0@100@MONSTER_TYPE_MAGIC_CREATURE@CRYSTAL_GREEN@M038_Type@D10_Name@");
                break;
            case Monster.MonsterList.MON249_BLOODLINES_ORC:              
                newMon.setMonsterByString(ID, "M249@45@7879@283.5@41.9@27.5@6.9@1.2@0@0@0@0@100@MONSTER_TYPE_HUMANOID@CRYSTAL_RED@M036_Type@D0_Unknown@");
                break;
            case Monster.MonsterList.MON250_WHITE_ELF_MAGE:              
                newMon.setMonsterByString(ID, "M250@45@4112@283.5@6.9@7.5@6.9@0.9@0@0@0@0@80@MONSTER_TYPE_HUMANOID@CRYSTAL_WHITE@M036_Type@D0_Unknown@");
                break;
            case Monster.MonsterList.MON251_CHAOS_DAEMON:            
                newMon.setMonsterByString(ID, "M251@50@16666.3333333333@666.6@6.6@66@6.6@1.2@0@0@0@0@100@MONSTER_TYPE_DEMON@CRYSTAL_GREEN@M024_Type@D10_Name@");
                break;
            case Monster.MonsterList.MON252_GIANT_MYCONID:            
                newMon.setMonsterByString(ID, "M252@30@1462@20@5.4@20@5.4@1.3@0@0@0@0@100@MONSTER_TYPE_MAGIC_CREATURE@CRYSTAL_GREEN@M057_Type@D0_Unknown@");
                break;
            case Monster.MonsterList.MON253_ENORMOUS_SKELETON:           
                newMon.setMonsterByString(ID, "M253@35@3495.33333333333@97.5@15.9@12.5@15.9@1.3@0@0@0@0@100@MONSTER_TYPE_UNDEAD@CRYSTAL_YELLOW@M035_Type@D0_Unknown@");
                break;
            case Monster.MonsterList.MON254_MUTANT_PYTHON:             
                newMon.setMonsterByString(ID, "M254@40@4612@145@11.4@75@6.4@1.1@0@0@0@0@100@MONSTER_TYPE_BEAST@CRYSTAL_GREEN@M008_Type@D0_Unknown@");
                break;
            case Monster.MonsterList.MON255_SLIME_GAZER:               
                newMon.setMonsterByString(ID, "M255@50@5595.33333333333@210@0.4@30@0.4@1.2@0@0@0@0@100@MONSTER_TYPE_MAGIC_CREATURE@CRYSTAL_BLUE@M006_Type@D10_Name@");
                break;
            case Monster.MonsterList.MON261_SLIME_THORNS:               
                // Long decimals such as '0.300000000000001' sit in skipped elements, so they are
                // never parsed and cannot throw here. Only element 13 has to parse.
                newMon.setMonsterByString(ID, "M261@99@666666@666.6@0.300000000000001@54.5@0.300000000000001@1.5@0@0@0@0@100@MONSTER_TYPE_MAGIC_CREATURE@CRYSTAL_YELLOW@M061_Type@D0_Unknown@");
                break;
            case Monster.MonsterList.MON262_SLIME_INVISIBLE: 
                newMon.setMonsterByString(ID, "M262@50@12095.3333333333@530@27.4@30@47.4@1.2@0@0@0@0@95@MONSTER_TYPE_MAGIC_CREATURE@CRYSTAL_RED@M064_Type@D0_Unknown@");
                break;
            case Monster.MonsterList.MON263_SLIME_FLOATING:                
                newMon.setMonsterByString(ID, "M263@50@11951.3333333333@999@7.4@30@7.4@0.9@0@0@0@0@100@MONSTER_TYPE_MAGIC_CREATURE@CRYSTAL_RED@M064_Type@D0_Unknown@");
                break;
            case Monster.MonsterList.MON264_SLIME_CHAOS:              
                newMon.setMonsterByString(ID, "M264@50@7095.33333333333@390@0.4@30@0.4@1@0@0@0@0@100@MONSTER_TYPE_MAGIC_CREATURE@CRYSTAL_BLUE@M064_Type@D0_Unknown@");
                break;
            case Monster.MonsterList.MON265_OUTSIDER_RULER: 
                // MON265_OUTSIDER_RULER has a record but appears neither in monbookImgArray nor in
                // the image switch. It is built with bHasImage false and an empty speakWord.
                newMon.setMonsterByString(ID, "M265@1@9999@999@0.5@0.5@0.5@1.3@0@0@0@0@100@MONSTER_TYPE_MAGIC_CREATURE@CRYSTAL_PURPLE@M040_Type@D0_Unknown@");
                break;
            case Monster.MonsterList.MON266_SLIME_HALLUCINATION:                
                newMon.setMonsterByString(ID, "M266@50@6699@333@7.4@30@50.4@1.3@0@50@0@1@80@MONSTER_TYPE_MAGIC_CREATURE@CRYSTAL_WHITE@M048_Type@D0_Unknown@");
                break;
            case Monster.MonsterList.MON267_SLIME_GLUTTONY:              
                newMon.setMonsterByString(ID, "M267@50@9966.33333333333@444@10.9@10@42.4@1.3@0@50@0@1@80@MONSTER_TYPE_MAGIC_CREATURE@CRYSTAL_PURPLE@M064_Type@D0_Unknown@");
                break;
            case Monster.MonsterList.MON268_EXPLOSION_FAMILIARS:           
                newMon.setMonsterByString(ID, "M268@50@999@111@2.4@5@4.4@1.3@0@50@0@1@80@MONSTER_TYPE_MAGIC_CREATURE@CRYSTAL_BLUE@M064_Type@D0_Unknown@");
                break;
            case Monster.MonsterList.MON269_BLOOD_ELEMENT:               
                newMon.setMonsterByString(ID, "M269@45@4312@27.5@6.9@27.5@6.9@1.2@0@50@0@1@80@MONSTER_TYPE_MAGIC_CREATURE@CRYSTAL_PURPLE@M031_Type@D0_Unknown@");
                break;
            case Monster.MonsterList.MON999_OUTSIDER_WATCHER:              
                // The keyname 'M999_5' feeds the name lookup. Because this ID is a shared-speak
                // image case, it also yields the term 'M999_5_Speak'.
                newMon.setMonsterByString(ID, "M999_5@1@9012@99@0.5@0.5@0.5@1.3@0@0@0@0@80@MONSTER_TYPE_MAGIC_CREATURE@CRYSTAL_PURPLE@M040_Type@D10_Name@");
                break;
            case Monster.MonsterList.MON999_EMPIRE_SOLDIER:                
                newMon.setMonsterByString(ID, "M999_6@11@195.333333333333@10.5@3.5@45.5@3.5@1.3@0@50@0@1@80@MONSTER_TYPE_HUMANOID@CRYSTAL_YELLOW@M048_Type@D0_Unknown@");
                break;
            case Monster.MonsterList.MON999_ORC_BANDIT:                
                newMon.setMonsterByString(ID, "M999_7@18@522@14@4.2@14@24.2@1.3@0@100@0@3@80@MONSTER_TYPE_HUMANOID@CRYSTAL_GREEN@M020_Type@D0_Unknown@");
                break;
            case Monster.MonsterList.MON999_GOBLIN_MARAUDER:               
                // The goblin marauder record parses as MONSTER_TYPE_MAGIC_CREATURE, so it goes
                // into mon_magic_creature rather than mon_humanoid.
                newMon.setMonsterByString(ID, "M999_8@25@1512@37.5@4.9@7.5@19.9@1.3@0@500@1@5@80@MONSTER_TYPE_MAGIC_CREATURE@CRYSTAL_GREEN@M045_Type@D0_Unknown@");
                break;
            case Monster.MonsterList.MON999_DIAMOND_ROGUE:                
                newMon.setMonsterByString(ID, "M999_9@1@12@5.5@2.5@65.5@2.5@1.1@0@0@0@0@80@MONSTER_TYPE_MAGIC_CREATURE@CRYSTAL_WHITE@M041_Type@D0_Unknown@");
                break;
            case Monster.MonsterList.MON999_GOLD_ROGUE:              
                newMon.setMonsterByString(ID, "M999_10@1@12@5.5@2.5@25.5@2.5@1.1@0@0@0@0@80@MONSTER_TYPE_MAGIC_CREATURE@CRYSTAL_WHITE@M041_Type@D0_Unknown@");
                break;
            case Monster.MonsterList.MON999_SHARD_ROGUE:              
                newMon.setMonsterByString(ID, "M999_11@1@12@5.5@2.5@45.5@2.5@1.1@0@0@0@0@80@MONSTER_TYPE_MAGIC_CREATURE@CRYSTAL_WHITE@M041_Type@D0_Unknown@");
                break;
            case Monster.MonsterList.MON0999_MIMIC:               
                // The three mimic records differ only in keyname and one skipped element, so they
                // get the same Type and subtype. Only this first mimic is an image case.
                newMon.setMonsterByString(ID, "M999_1@1@12@5.5@17.5@5.5@2.5@1.4@0@300@0@0@50@MONSTER_TYPE_MAGIC_CREATURE@CRYSTAL_PURPLE@M033_Type@D0_Unknown@");
                break;
            case Monster.MonsterList.MON0999_LARGE_MIMIC:            
                newMon.setMonsterByString(ID, "M999_2@1@12@5.5@17.5@5.5@2.5@1.4@0@600@0@0@50@MONSTER_TYPE_MAGIC_CREATURE@CRYSTAL_PURPLE@M033_Type@D0_Unknown@");
                break;
            case Monster.MonsterList.MON0999_CRAZY_MIMIC:               
                newMon.setMonsterByString(ID, "M999_3@1@12@5.5@17.5@5.5@2.5@1.4@0@1000@0@0@50@MONSTER_TYPE_MAGIC_CREATURE@CRYSTAL_PURPLE@M033_Type@D0_Unknown@");
                break;
            case Monster.MonsterList.MON999_WEAK_RAT: 
                // Shares 'M004_Type' with MON001_RAT and MON023_SEWER_RAT. Its keyname 'M999_4'
                // supplies the name term.
                newMon.setMonsterByString(ID, "M999_4@1@6@1@1@1@1@1.5@90@300@0@0@50@MONSTER_TYPE_BEAST@CRYSTAL_RED@M004_Type@D1_Name@");
                break;
            case Monster.MonsterList.MON999_DEMON_EYE:              
                newMon.setMonsterByString(ID, "M999_14@1@100011@99.9@99.9@99.9@99.9@1.2@0@0@0@0@95@MONSTER_TYPE_MAGIC_CREATURE@CRYSTAL_RED@M047_Type@D0_Unknown@");
                break;
            case Monster.MonsterList.MON999_HERETIC_GHOUL:               
                // Last case in the switch. Its enum value 205 places it right after
                // MON999_DEMON_EYE, so initMonArray builds it among the 190-numbered monsters.
                newMon.setMonsterByString(ID, "M999_15@40@6612@275@16.4@25@26.4@1.2@0@0@0@0@95@MONSTER_TYPE_UNDEAD@CRYSTAL_RED@M066_Type@D0_Unknown@");
                break;
            // Reached by MONSTER_COLLECT_START, MONSTER_COLLECT_END, or any integer cast to
            // MonsterList that has no case. setMonsterByString is skipped, so ID stays
            // MONSTER_COLLECT_START, the three strings stay null and Type stays
            // MONSTER_TYPE_BEAST.
            default:
                break;

        }

        // newMon is never null. A caller can tell a handled value from an unhandled one by a
        // non-null keyname or by ID matching the request.
        return newMon;
    }

    /// <summary>
    /// Reads the '@' record by fixed positions: element 0 is keyname, 13 is the Type name and 15 is
    /// the subtype term. Everything else is stepped over. A record with fewer than 16 elements
    /// throws IndexOutOfRangeException. A token at 13 that is neither a member name nor a number
    /// makes Enum.Parse throw ArgumentException, leaving ID and keyname set but Type, subTypeName
    /// and name unchanged.
    /// </summary>
    void setMonsterByString(MonsterList monID, string excelString)
    { 
        // Every record ends with '@', so Split adds a trailing empty element. For the MON001_RAT
        // record that makes 18 elements, indices 0 to 17.
        string[] excelDB = excelString.Split(new[] { '@' });
        int index = 0;
        // ID comes from the caller, not the text, so the keyname can differ from the enum name:
        // MON0999_MIMIC carries 'M999_1'.
        ID = monID;        
        keyname = excelDB[index];
        // The thirteen increments starting here move index from 0 to 13 without reading anything.
        // Adding or removing a field in the records means changing this count, or Type will read
        // the wrong element.
        index++;
        index++;//hp
        index++;//power
        index++;//def
        index++;//spd
        index++;//magicDef
        index++;//magicPower
        index++;//drop
        index++;//spath
        index++;//cash
        index++;//exp
        index++;//magic
        index++;
        // index is 13 here. Enum.Parse is case-sensitive and also accepts a numeric string, so a
        // token like '7' would give a Type outside the five members, which initMonArray then files
        // in no list.
        Type = (MonsterType)System.Enum.Parse(typeof(MonsterType), excelDB[index]); 
        // These two increments take index from 13 to 15, skipping element 14, which holds tokens
        // such as 'CRYSTAL_RED'.
        index++; //type
        index++;
        // For MON001_RAT, element 15 is 'M004_Type'. Element 16, such as 'D1_Name', and the
        // trailing empty element are never read.
        subTypeName = I2.Loc.ScriptLocalization.Get(excelDB[index]);
        index++; 
        // Looked up last, only after parsing succeeded, so name stays null whenever Enum.Parse
        // throws.
        name = I2.Loc.ScriptLocalization.Get(keyname);
    }

    /// <summary>
    /// Maps a category to its localized heading term. The five cases cover all five MonsterType
    /// members, so only an out-of-range cast such as (MonsterType)7 reaches default, which logs and
    /// returns null.
    /// </summary>
    public static string getMonsterTypeString(MonsterType type)
    {
        switch (type)
        {
            case MonsterType.MONSTER_TYPE_BEAST:
                return I2.Loc.ScriptLocalization.Get("MON_CATEGORY_BEAST");
            case MonsterType.MONSTER_TYPE_MAGIC_CREATURE:
                return I2.Loc.ScriptLocalization.Get("MON_CATEGORY_MAGIC");
            case MonsterType.MONSTER_TYPE_UNDEAD:
                return I2.Loc.ScriptLocalization.Get("MON_CATEGORY_UNDEAD");
            case MonsterType.MONSTER_TYPE_HUMANOID:
                return I2.Loc.ScriptLocalization.Get("MON_CATEGORY_HUMANOID");
            case MonsterType.MONSTER_TYPE_DEMON:
                return I2.Loc.ScriptLocalization.Get("MON_CATEGORY_DEMON");
            default:
                // An undefined enum value formats as its number, so the log reads, for example,
                // 'Invalid getMonsterTypeString: 7'. The caller then receives null.
                Debug.LogError("Invalid getMonsterTypeString: " + type);
                return null;
        }
    }
}
