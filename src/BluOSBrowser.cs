using System.Xml.Linq;

namespace Ultamation.SimplSharp.BluOS
{
    /// <summary>One entry of a player's list: a menu item, a preset or an input.</summary>
    internal class BrowseItem
    {
        public BrowseItem(XElement item)
        {
            Text = (string)item.Attribute("text") ?? (string)item.Attribute("name") ?? "";
            Text2 = (string)item.Attribute("text2") ?? "";
            Image = (string)item.Attribute("image") ?? "";
            BrowseKey = (string)item.Attribute("browseKey");
            PlayUrl = (string)item.Attribute("playURL") ?? (item.Name == "preset" ? "/Preset?id=" + (string)item.Attribute("id") : null);
        }

        public string Text { get; }
        public string Text2 { get; }
        public string Image { get; }
        public string BrowseKey { get; }
        public string PlayUrl { get; set; }
    }

    /// <summary>A list as loaded, with how it was asked for and the page it was shown at.</summary>
    internal class BrowseList
    {
        public string Title { get; set; }
        public string Key { get; set; }
        public string Query { get; set; }
        public bool Presets { get; set; }
        public string Subtitle { get; set; } = "";
        public string SearchKey { get; set; }
        public List<BrowseItem> Items { get; } = new List<BrowseItem>();
        public int Page { get; set; } = 1;
    }

    /// <summary>
    /// A browse position in the player's menus: the list shown and the lists it was opened from.
    /// The browse joins and the CRPC menu each have their own.
    /// </summary>
    internal class Browser
    {
        private readonly BluOSClient client;
        private readonly Action<bool> busy;
        private readonly Action shown;
        private readonly Stack<BrowseList> parents = new Stack<BrowseList>();

        public Browser(BluOSClient client, Action<bool> busy, Action shown)
        {
            this.client = client;
            this.busy = busy;
            this.shown = shown;
        }

        public BrowseList Current { get; private set; }
        public int Level => Current == null ? 0 : parents.Count + 1;

        public void Top() => Show(new BrowseList(), true);
        public void Presets() => Show(new BrowseList { Presets = true, Title = "Presets" }, true);

        /// <summary>Opens an item with a browse key, plays one with a play URL; a preset is loaded.</summary>
        public void Select(int index)
        {
            var item = Current?.Items.ElementAtOrDefault(index);
            if (item?.BrowseKey != null)
                Show(new BrowseList { Key = item.BrowseKey, Title = item.Text }, false);
            else if (item?.PlayUrl != null)
                client.Get(item.PlayUrl);
        }

        /// <summary>Returns to the list this one was opened from, at its page; at the top nothing changes.</summary>
        public void Back()
        {
            lock (parents)
            {
                if (parents.Count == 0) return;
                Current = parents.Pop();
            }
            shown();
        }

        /// <summary>Searches with the search key of this list or the nearest one above it.</summary>
        public void Search(string words)
        {
            var searchKey = Searchable();
            if (string.IsNullOrEmpty(words) || searchKey == null) return;
            Show(new BrowseList { Key = searchKey, Query = words, Title = words }, false);
        }

        public string Searchable() => Current == null ? null : new[] { Current }.Concat(parents).FirstOrDefault(l => l.SearchKey != null)?.SearchKey;

        /// <summary>Loads the shown list again (in a new language), keeping its page.</summary>
        public void Reload()
        {
            var list = Current;
            if (list == null) return;
            Load(list);
            shown();
        }

        private void Show(BrowseList list, bool top)
        {
            Load(list);
            lock (parents)
            {
                if (top) parents.Clear();
                else if (Current != null) parents.Push(Current);
                Current = list;
            }
            shown();
        }

        /// <summary>Loads a whole list, following nextKey through all of its parts.</summary>
        private void Load(BrowseList list)
        {
            busy(true);
            try
            {
                var items = new List<BrowseItem>();
                var path = list.Presets ? "/Presets" : list.Key == null ? "/Browse" : "/Browse?key=" + Uri.EscapeDataString(list.Key)
                    + (list.Query == null ? "" : "&q=" + Uri.EscapeDataString(list.Query));
                while (path != null)
                {
                    var answer = client.Get(path);
                    items.AddRange(answer.Descendants(list.Presets ? "preset" : "item").Select(e => new BrowseItem(e)));
                    list.Subtitle = (string)answer.Attribute("serviceName") ?? list.Subtitle;
                    list.SearchKey = (string)answer.Attribute("searchKey") ?? list.SearchKey;
                    var next = (string)answer.Attribute("nextKey");
                    path = next == null ? null : "/Browse?key=" + Uri.EscapeDataString(next);
                }
                if (list.Key == null && !list.Presets) list.Title = client.SpPlayerName;
                list.Items.Clear();
                list.Items.AddRange(items);
            }
            finally
            {
                busy(false);
            }
        }
    }

    public partial class BluOSClient
    {
        private Browser browser;
        private int pageSize = 20;

        public RowDelegate BrowseItemUpdate { get; set; }
        public RowStateDelegate MenuItemVisibilityUpdate { get; set; }
        public RowStateDelegate MenuIconVisibilityUpdate { get; set; }
        public StringDelegate TitleUpdated { get; set; }
        public StringDelegate SubtitleUpdated { get; set; }
        public UShortDelegate MenuItemCountUpdated { get; set; }
        public UShortDelegate PageCountUpdated { get; set; }
        public UShortDelegate CurrentPageIndexUpdated { get; set; }
        public UShortDelegate CurrentPageItemIndexUpdated { get; set; }
        public UShortDelegate MenuSliderUpdated { get; set; }
        public UShortDelegate MenuStateUpdated { get; set; }

        /// <summary>Readies an empty browser for the browse joins, with pages of 20.</summary>
        public void InitialiseBrowser()
        {
            browser = new Browser(this, on => Guard(() => MenuStateUpdated?.Invoke((ushort)(on ? 1 : 0))), ShowPage);
            pageSize = 20;
        }

        public void BrowseTop() => Guard(browser.Top);
        public void BrowseBack() => Guard(browser.Back);
        public void SelectPresetMenu() => Guard(browser.Presets);
        public void BrowseQuery(string words) => Guard(() => browser.Search(words));

        /// <summary>Loads preset n; 0 does nothing.</summary>
        public void RecallPreset(ushort number)
        {
            if (number != 0) Command("/Preset?id=" + number);
        }

        /// <summary>A press (state 1) on row i of the shown page opens or plays that item.</summary>
        public void BrowseSelect(ushort row, ushort state)
        {
            if (state == 1 && row < pageSize && browser.Current != null)
                Guard(() => browser.Select((browser.Current.Page - 1) * pageSize + row));
        }

        public void BrowsePageSize(ushort size)
        {
            pageSize = Math.Clamp((int)size, 1, 20);
            BrowseToPage(1);
        }

        /// <summary>Shows page n, held inside the first and last page.</summary>
        public void BrowseToPage(ushort page)
        {
            if (browser.Current == null) return;
            browser.Current.Page = page;
            ShowPage();
        }

        public void BrowsePrevPage() => BrowseToPage((ushort)Math.Max(0, (browser.Current?.Page ?? 1) - 1));
        public void BrowseNextPage() => BrowseToPage((ushort)((browser.Current?.Page ?? 1) + 1));

        /// <summary>Shows the page at a position of 0–100 % of the list.</summary>
        public void BrowseScroll(ushort percent) =>
            BrowseToPage((ushort)(1 + Math.Round(Math.Min((int)percent, 100) * (PageCount() - 1) / 100.0)));

        private int PageCount() => Math.Max(1, ((browser.Current?.Items.Count ?? 0) + pageSize - 1) / pageSize);

        /// <summary>Fills the 20 browse rows with the shown page and reports the list's place.</summary>
        private void ShowPage()
        {
            var list = browser.Current;
            if (list == null) return;
            var pages = PageCount();
            list.Page = Math.Clamp(list.Page, 1, pages);
            var first = (list.Page - 1) * pageSize;
            for (ushort row = 0; row < 20; row++)
            {
                var item = row < pageSize ? list.Items.ElementAtOrDefault(first + row) : null;
                Guard(() => BrowseItemUpdate?.Invoke(row, item?.Text ?? "", Absolute(item?.Image), item?.Text2 ?? ""));
                Guard(() => MenuItemVisibilityUpdate?.Invoke(row, (ushort)(item == null ? 0 : 1)));
                Guard(() => MenuIconVisibilityUpdate?.Invoke(row, (ushort)(string.IsNullOrEmpty(item?.Image) ? 0 : 1)));
            }
            Guard(() => TitleUpdated?.Invoke(list.Title ?? ""));
            Guard(() => SubtitleUpdated?.Invoke(list.Subtitle));
            Guard(() => MenuItemCountUpdated?.Invoke((ushort)list.Items.Count));
            Guard(() => PageCountUpdated?.Invoke((ushort)pages));
            Guard(() => CurrentPageIndexUpdated?.Invoke((ushort)list.Page));
            Guard(() => CurrentPageItemIndexUpdated?.Invoke((ushort)(first + 1)));
            Guard(() => MenuSliderUpdated?.Invoke((ushort)(pages == 1 ? 0 : (list.Page - 1) * 100 / (pages - 1))));
        }
    }
}
