/*
 * Data of one world story entry in a list: its id, number, detail window, owned and new flags,
 * title and content.
 */
namespace ReuseScroller
{
    public class worldStoryItem
    {
        public WorldStory.WorldStoryID storyID;
        public int number;
        public panel_WorldStoryDetail detailWindow;
        public bool bOwnThisStory;
        public bool bIsNew;
        public string storyTitle;
        public string storyContent;
    }
}
