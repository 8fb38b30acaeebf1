/*
 * Plain data for one ReuseScroller item: a number, a panel_Badget_CTL and the bOwnThisBadget flag.
 */
namespace ReuseScroller
{
    public class badgetADJItem
    {
        public int number;
        public panel_Badget_CTL myBadgetCTL;
        public bool bOwnThisBadget;
    }
}
