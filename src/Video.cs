/*
 * Fetches videos from the playlists of one YouTube channel and wraps each as a Video that can be
 * shown and opened in the browser. LoadVideos lists the channel's playlists and keeps those whose
 * title equals the entry assembly's title. It then collects the items of those playlists. Any
 * exception becomes a single Video built from the error, with Id "Error", which ucStartPage checks
 * for.
 */
using Google.Apis.Services;
using Google.Apis.YouTube.v3;
using Google.Apis.YouTube.v3.Data;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Linq;
using System.Reflection;

namespace StartPage
{
	public class Video
	{
		public Video(PlaylistItem aItem)
		{
			Title = aItem.Snippet.Title;
			Description = aItem.Snippet.Description;
			// Takes only the maximum-resolution thumbnail URL.
			Thumbnail = aItem.Snippet.Thumbnails.Maxres.Url;
			Id = aItem.Snippet.ResourceId.VideoId;
		}

		public Video(Exception aError)
		{
			Id = "Error";
			Description = aError.Message;
		}

		public string Title { get; set; }
		public string Description { get; set; }
		public string Thumbnail { get; set; }
		public string Id { get; set; }
		public string Uri { get { return string.Format("https://youtu.be//{0}", Id); } }

		public void Open()
		{
			// Process.Start with a URL hands it to the shell, which normally opens the default
			// browser.
			Process.Start(string.Format("https://youtu.be//{0}", Id));

		}

		public static string ChannelId = "YOUR_CHANNEL_ID";

		public static IList<Video> LoadVideos()
		{
			List<Video> lResult = new List<Video>();
			try
			{
				IEnumerable<AssemblyTitleAttribute> lTitles = Assembly.GetEntryAssembly().GetCustomAttributes(false).OfType<AssemblyTitleAttribute>();
				if (lTitles != null)
				{
					YouTubeService lService = new YouTubeService(new BaseClientService.Initializer()
					{
						ApiKey = "YOUR_API_KEY"
					});
					PlaylistsResource.ListRequest lListRequest = lService.Playlists.List("id,snippet");
					lListRequest.ChannelId = ChannelId;

					// Each request runs once with no page token, so only the first page of results
					// that the API returns is read.
					foreach (Playlist item in lListRequest.Execute().Items)
					{
						if (item.Snippet.Title.Equals(lTitles.FirstOrDefault().Title))
						{
							PlaylistItemsResource.ListRequest lItemsList = lService.PlaylistItems.List("snippet");
							lItemsList.PlaylistId = item.Id;

							foreach (var lItem in lItemsList.Execute().Items)
							{
								lResult.Add(new Video(lItem));
							}
						}
					}
				}
			}
			catch (Exception lX)
			{
				lResult.Add(new Video(lX));
			}
			return lResult;
		}
	}
}
