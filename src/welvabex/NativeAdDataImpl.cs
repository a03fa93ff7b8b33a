/*
 * Wraps a native ad data id. Each getter reads one string field by key into a 256-character
 * buffer, the exposure and click reports pass "unity" as their source, and destroy hands the id to
 * destroyNativeAdData.
 */
using System.Text;
using UnityEngine;

namespace welvabex
{
	internal class NativeAdDataImpl : NativeAdData
	{
		private int mNativeAdDataId;

		internal NativeAdDataImpl(int nativeAdDataId)
		{
			this.mNativeAdDataId = nativeAdDataId;
		}

		private string getValue(string key)
		{
			StringBuilder paramBuffer = new StringBuilder(256);
			// The capacity 256 and the size argument must stay equal.
			LyAds_c.Welvabex_Ads_getNativeAdDataValue(mNativeAdDataId, key, paramBuffer, 256);
			return paramBuffer.ToString();
		}

		public string getTitle()
		{
			return getValue("title");
		}

		public string getDesc()
		{
			return getValue("desc");
		}

		public string getIconUrl()
		{
			return getValue("iconUrl");
		}

		public string getImgUrl()
		{
			return getValue("imgUrl");
		}

		public string getLogoUrl()
		{
			return getValue("logoUrl");
		}

		public void onExposured()
		{
			LyAds_c.Welvabex_Ads_nativeAdDataOnExposured(mNativeAdDataId, "unity");
		}

		public void onClicked()
		{
			LyAds_c.Welvabex_Ads_nativeAdDataOnClicked(mNativeAdDataId, "unity");
		}

		public void destroy()
		{
			LyAds_c.Welvabex_Ads_destroyNativeAdData(mNativeAdDataId);
		}
	}
}
