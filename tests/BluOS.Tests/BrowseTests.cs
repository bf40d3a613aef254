namespace BluOS.Tests
{
    /// <summary>Presets, browsing, paging and search.</summary>
    public class BrowseTests
    {
        /// <summary>
        /// Opens the top menu, selects its first row (Radio Stations) and returns once all 45
        /// stations are counted.
        /// </summary>
        private static Rig InRadio(params string[] parameters)
        {
            var rig = new Rig("Kitchen", parameters).Online().Do("BROWSE_TOP").WaitFor("BROWSE_ITEM$[1]", "Radio Stations");
            return rig.Do("BROWSE_SELECT[1]").WaitFor("MENU_ITEM_COUNT#", "45");
        }

        [Fact]
        public void BrowsesIntoAListAndBack()
        {
            using var rig = new Rig("Kitchen").Online().Do("BROWSE_TOP");
            rig.WaitFor("BROWSE_LIST_TITLE$", "Kitchen").WaitFor("MENU_ITEM_COUNT#", "2").WaitFor("BROWSE_ITEM$[2]", "Library")
                .WaitFor("BROWSE_ITEM_VISIBILITY[2]", "1").WaitFor("BROWSE_ITEM_VISIBILITY[3]", "0")
                .WaitFor("BROWSE_ICON_VISIBILITY[1]", "1").WaitFor("BROWSE_ICON_VISIBILITY[2]", "0").WaitFor("IS_BUSY_FB", "0");
            // Row 20 is Talk Radio 20 because (20 - 1) % 5 = 4 picks the fifth genre.
            rig.Do("BROWSE_SELECT[1]").WaitFor("MENU_ITEM_COUNT#", "45").WaitFor("BROWSE_LIST_TITLE$", "Radio Stations")
                .WaitFor("BROWSE_LIST_SUBTITLE$", "Radio").WaitFor("BROWSE_ITEM$[20]", "Talk Radio 20").WaitFor("BROWSE_INFO_LINE$[20]", "Talk");
            Assert.Equal($"http://127.0.0.1:{rig.Player.Port}/images/station20.png", rig["BROWSE_ICON$[20]"]);
            rig.Do("BROWSE_BACK").WaitFor("MENU_ITEM_COUNT#", "2").WaitFor("BROWSE_LIST_TITLE$", "Kitchen");
            // Library first, then its only album; two selects are sent in one Do.
            rig.Do("BROWSE_SELECT[2]", "BROWSE_SELECT[1]").WaitFor("BROWSE_LIST_TITLE$", "Night Album").WaitFor("MENU_ITEM_COUNT#", "3");
            rig.Do("BROWSE_SELECT[2]").WaitFor("NOW_PLAYING_LINE1$", "Slow River").WaitFor("IS_PLAYING_FB", "1");
        }

        [Fact]
        public void BackAtTheTopAndReleasesAndEmptyRowsChangeNothing()
        {
            using var rig = new Rig("Kitchen").Online().Do("BROWSE_TOP").WaitFor("MENU_ITEM_COUNT#", "2");
            // Back at the top menu and a select on row 5 of a two-row menu are both expected to
            // leave the count at 2.
            rig.Do("BROWSE_BACK", "BROWSE_SELECT[5]");
            Thread.Sleep(300);
            Assert.Equal("2", rig["MENU_ITEM_COUNT#"]);
            rig.Do("BROWSE_SELECT[1]=1").WaitFor("MENU_ITEM_COUNT#", "45").WaitFor("NOW_PLAYING_LINE1$", "Night Ride");
            rig.Do("BROWSE_SELECT[1]=0");
            Thread.Sleep(300);
            Assert.Equal("Night Ride", rig["NOW_PLAYING_LINE1$"]);
        }

        [Fact]
        public void PagesAreHeldAtBothEnds()
        {
            // 45 items at 20 per page gives three pages of 20, 20 and 5.
            using var rig = InRadio().WaitFor("PAGE_NUMBER_MAX#", "3").WaitFor("PAGE_NUMBER_CURRENT#", "1");
            rig.Do("BROWSE_PREV_PAGE").WaitFor("PAGE_NUMBER_CURRENT#", "1");
            // Page 2 starts at item 21. Jazz Radio 21 follows from (21 - 1) % 5 = 0. The slider
            // reads 50 for page 2 of 3 and 100 for page 3.
            rig.Do("BROWSE_NEXT_PAGE").WaitFor("PAGE_NUMBER_CURRENT#", "2").WaitFor("PAGE_ITEM_INDEX#", "21")
                .WaitFor("MENU_SLIDER_FB#", "50").WaitFor("BROWSE_ITEM$[1]", "Jazz Radio 21");
            // The last page holds items 41 to 45, so row 6 is expected empty and hidden.
            rig.Do("BROWSE_LAST_PAGE").WaitFor("PAGE_NUMBER_CURRENT#", "3").WaitFor("BROWSE_ITEM$[5]", "Talk Radio 45")
                .WaitFor("BROWSE_ITEM$[6]", "").WaitFor("BROWSE_ITEM_VISIBILITY[6]", "0").WaitFor("BROWSE_ICON_VISIBILITY[6]", "0");
            // Next on the last page and Prev on the first page must both leave the page where it
            // is.
            rig.Do("BROWSE_NEXT_PAGE").WaitFor("PAGE_NUMBER_CURRENT#", "3");
            rig.Do("BROWSE_FIRST_PAGE").WaitFor("PAGE_NUMBER_CURRENT#", "1");
            rig.Do("BROWSE_PAGE_CURRENT#=2").WaitFor("PAGE_ITEM_INDEX#", "21");
            rig.Do("MENU_SLIDER#=100").WaitFor("PAGE_NUMBER_CURRENT#", "3").WaitFor("MENU_SLIDER_FB#", "100");
            rig.Do("MENU_SLIDER#=50").WaitFor("PAGE_NUMBER_CURRENT#", "2");
        }

        [Fact]
        public void PageSizeRepagesFromTheFirstPageAndBackReturnsToThePage()
        {
            using var rig = InRadio().Do("BROWSE_PAGE_CURRENT#=2").WaitFor("PAGE_NUMBER_CURRENT#", "2");
            // A page size of 10 gives 5 pages and restarts at page 1, so row 11 is hidden.
            rig.Do("BROWSE_PAGE_SIZE#=10").WaitFor("PAGE_NUMBER_MAX#", "5").WaitFor("PAGE_NUMBER_CURRENT#", "1")
                .WaitFor("BROWSE_ITEM$[11]", "").WaitFor("BROWSE_ITEM_VISIBILITY[11]", "0");
            rig.Do("BROWSE_NEXT_PAGE", "BROWSE_QUERY$=rock").WaitFor("BROWSE_LIST_TITLE$", "rock");
            // Back restores page 2 at size 10, whose first row is item 11: Jazz Radio 11.
            rig.Do("BROWSE_BACK").WaitFor("BROWSE_LIST_TITLE$", "Radio Stations").WaitFor("PAGE_NUMBER_CURRENT#", "2")
                .WaitFor("BROWSE_ITEM$[1]", "Jazz Radio 11");
        }

        [Fact]
        public void SearchShowsTheMatchesAsANewList()
        {
            using var rig = InRadio().Do("BROWSE_QUERY$=JAZZ");
            rig.WaitFor("BROWSE_LIST_TITLE$", "JAZZ").WaitFor("MENU_ITEM_COUNT#", "9").WaitFor("BROWSE_ITEM$[2]", "Jazz Radio 6");
            rig.Do("BROWSE_SELECT[2]").WaitFor("NOW_PLAYING_LINE1$", "Jazz Radio 6");
            rig.Do("BROWSE_BACK").WaitFor("MENU_ITEM_COUNT#", "45");
        }

        [Fact]
        public void EmptyQueryOrNothingToSearchChangesNothing()
        {
            using var rig = InRadio().Do("BROWSE_QUERY$=");
            rig.Do("BROWSE_BACK").WaitFor("MENU_ITEM_COUNT#", "2").Do("BROWSE_QUERY$=jazz");
            Thread.Sleep(300);
            Assert.Equal("2", rig["MENU_ITEM_COUNT#"]);
            rig.Do("BROWSE_SELECT[1]").WaitFor("MENU_ITEM_COUNT#", "45");
        }

        [Fact]
        public void PresetsFromTheListAndByNumber()
        {
            using var rig = new Rig("Kitchen").Online().Do("PRESETS_SELECT");
            rig.WaitFor("BROWSE_LIST_TITLE$", "Presets").WaitFor("MENU_ITEM_COUNT#", "3").WaitFor("BROWSE_ITEM$[2]", "Rock Radio 2");
            rig.Do("BROWSE_SELECT[2]").WaitFor("NOW_PLAYING_LINE1$", "Rock Radio 2").WaitFor("IS_STREAMING_FB", "1");
            rig.Do("RECALL_PRESET#=3").WaitFor("NOW_PLAYING_LINE1$", "Classic Radio 3");
            rig.Do("RECALL_PRESET#=0");
            Thread.Sleep(300);
            Assert.Equal("Classic Radio 3", rig["NOW_PLAYING_LINE1$"]);
        }
    }
}
