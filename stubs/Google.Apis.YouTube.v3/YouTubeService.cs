// Stand-in for the Google.Apis.YouTube.v3 client, which no registry here serves. It holds only
// what StartPage calls, and answers from the JSON file named by the environment variable
// YOUTUBE_DATA, shaped like the YouTube Data API's answers, in place of YouTube's server.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Google.Apis.Services;
using Google.Apis.YouTube.v3.Data;
using Newtonsoft.Json;

namespace Google.Apis.YouTube.v3
{
	public class YouTubeService
	{
		public YouTubeService(BaseClientService.Initializer aInitializer)
		{
			Playlists = new PlaylistsResource();
			PlaylistItems = new PlaylistItemsResource();
		}

		public PlaylistsResource Playlists { get; private set; }
		public PlaylistItemsResource PlaylistItems { get; private set; }

		/// <summary>
		/// What the server holds: every playlist and playlist item of the YOUTUBE_DATA file.
		/// </summary>
		internal class ServerData
		{
			public List<Playlist> Playlists { get; set; } = new List<Playlist>();
			public List<PlaylistItem> PlaylistItems { get; set; } = new List<PlaylistItem>();
		}

		/// <summary>
		/// Throws, as the real client does when YouTube can't be reached, when YOUTUBE_DATA is not
		/// set or its file can't be read.
		/// </summary>
		internal static ServerData Read()
		{
			string lPath = Environment.GetEnvironmentVariable("YOUTUBE_DATA");
			try
			{
				return JsonConvert.DeserializeObject<ServerData>(File.ReadAllText(lPath));
			}
			catch (Exception lX)
			{
				throw new InvalidOperationException(string.Format("YouTube can't be reached: the environment variable YOUTUBE_DATA names no readable file ({0}).", lX.Message), lX);
			}
		}
	}

	public class PlaylistsResource
	{
		public ListRequest List(string aPart)
		{
			return new ListRequest();
		}

		public class ListRequest
		{
			public string ChannelId { get; set; }

			public PlaylistListResponse Execute()
			{
				return new PlaylistListResponse() { Items = YouTubeService.Read().Playlists.Where(t => t.Snippet.ChannelId == ChannelId).ToList() };
			}
		}
	}

	public class PlaylistItemsResource
	{
		public ListRequest List(string aPart)
		{
			return new ListRequest();
		}

		public class ListRequest
		{
			public string PlaylistId { get; set; }

			public PlaylistItemListResponse Execute()
			{
				return new PlaylistItemListResponse() { Items = YouTubeService.Read().PlaylistItems.Where(t => t.Snippet.PlaylistId == PlaylistId).ToList() };
			}
		}
	}
}
