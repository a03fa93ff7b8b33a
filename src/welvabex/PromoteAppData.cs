/*
 * Wraps a promotion id from LyGames.fetchPromoteAppData, which builds this object only for ids
 * above zero. Each getter reads one string from native code into a fresh 256-character buffer, and
 * open forwards the id to openPromoteApp and returns its bool result.
 */
using System.Text;
using UnityEngine;

namespace welvabex
{
	internal class PromoteAppData : IPromoteAppData
	{
		private int id = 0;

		public PromoteAppData(int id)
		{
			this.id = id;
		}

        public string getTitle()
        {
			StringBuilder title = new StringBuilder(256);
			// The buffer capacity and the size argument are both 256 and must change together.
			LyGames_c.Welvabex_Games_getPromoteAppTitle(id, title, 256);
			return title.ToString();
        }

        public string getDesc()
		{
			StringBuilder desc = new StringBuilder(256);
			LyGames_c.Welvabex_Games_getPromoteAppDesc(id, desc, 256);
			return desc.ToString();
		}

        public string getPosition()
        {
            StringBuilder position = new StringBuilder(256);
            LyGames_c.Welvabex_Games_getPromoteAppPosition(id, position, 256);
            return position.ToString();
        }

        public string getIconUrl()
        {
            StringBuilder url = new StringBuilder(256);
            LyGames_c.Welvabex_Games_getPromoteAppIconUrl(id, url, 256);
            return url.ToString();
        }

        public bool open()
        {
			return LyGames_c.Welvabex_Games_openPromoteApp(id);
        }
    }
}
