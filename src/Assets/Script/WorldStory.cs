/*
 * Builds world stories from localization terms: each of five categories is a range of consecutive
 * ids, and getCategoryList makes one story per id, marked owned when the saved owned list holds it
 * or the all-story test flag is on. initStoryArray fills the five category lists and
 * initFreeStoryArray lists every id not yet owned; the lists stay null until these run.
 */
using System.Collections.Generic;

public class WorldStory
{
    public WorldStoryID ID;
    public string title;
    public string content;
    public bool bOwnThisStory = false;

    public static List<WorldStory> story_god;
    public static List<WorldStory> story_geography;
    public static List<WorldStory> story_race;
    public static List<WorldStory> story_legend;
    public static List<WorldStory> story_travel;
    public static List<WorldStoryID> story_free;

    // ids are numbered by category: God 1.., Geography 1001.., Race 2001.., Legend 3001.., Travel 4001..;
    // the code only casts them from and to int, so no story is named here
    public enum WorldStoryID
    {
    }

    /// <summary>
    /// Index 0 to 4 is God, Geography, Race, Legend, Travel; Race covers ids 2001 to 2009.
    /// </summary>
    static int[] categoryFirstID = { 1, 1001, 2001, 3001, 4001 };
    static int[] categoryCount = { 45, 47, 9, 32, 66 };

    public static void initStoryArray()
    {
        List<int> ownedList = GS.getIntList(GS.DB_INTARY_OWNED_WORLDSTORY);
        bool hasAll = GS.getBool(GS.DB_BOOL_TEST_FLAG_HAS_ALL_STORY);
        story_god = getCategoryList(0, ownedList, hasAll);
        story_geography = getCategoryList(1, ownedList, hasAll);
        story_race = getCategoryList(2, ownedList, hasAll);
        story_legend = getCategoryList(3, ownedList, hasAll);
        story_travel = getCategoryList(4, ownedList, hasAll);
    }

    static List<WorldStory> getCategoryList(int category, List<int> ownedList, bool hasAll)
    {
        List<WorldStory> list = new List<WorldStory>();
        for (int i = 0; i < categoryCount[category]; i++)
        {
            WorldStory story = getWorldStoryByID((WorldStoryID)(categoryFirstID[category] + i));
            // The test flag marks stories owned in memory only; nothing is saved.
            if (ownedList.Contains((int)story.ID) || hasAll)
                story.bOwnThisStory = true;
            list.Add(story);
        }
        return list;
    }

    public static void initFreeStoryArray()
    {
        List<int> ownedList = GS.getIntList(GS.DB_INTARY_OWNED_WORLDSTORY);
        story_free = new List<WorldStoryID>();
        for (int category = 0; category < categoryFirstID.Length; category++)
        {
            for (int i = 0; i < categoryCount[category]; i++)
            {
                int storyID = categoryFirstID[category] + i;
                // This list ignores the all-story test flag.
                if (!ownedList.Contains(storyID))
                    story_free.Add((WorldStoryID)storyID);
            }
        }
    }

    public static WorldStory getWorldStoryByID(WorldStoryID ID)
    {
        WorldStory story = new WorldStory();
        story.ID = ID;
        // D4 pads the id to four digits: 12 gives WORLDSTORY_0012, with _N for the title term and
        // _D for the content term.
        string term = "WORLDSTORY_" + ((int)ID).ToString("D4");
        story.title = I2.Loc.ScriptLocalization.Get(term + "_N");
        story.content = I2.Loc.ScriptLocalization.Get(term + "_D");
        return story;
    }
}
