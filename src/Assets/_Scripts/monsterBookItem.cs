/*
 * Plain data for one ReuseScroller item: name, number, a panel_MonBookDetail, a Monster and two
 * flags.
 */
namespace ReuseScroller
{
    public class monsterBookItem
    {
        public string name;
        public int number;
        public panel_MonBookDetail detailWindow;
        public Monster myMon;
        public bool bOwnThisStory;
        public bool bIsNew;
    }
}
