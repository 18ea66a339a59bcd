// Stand-in for the data classes of the Google.Apis.YouTube.v3 client: only the members that
// StartPage reads, and the two ids the replacement filters by. Their names match the Data API's
// JSON fields, which Json.NET matches without regard to case.
using System.Collections.Generic;

namespace Google.Apis.YouTube.v3.Data
{
	public class PlaylistListResponse
	{
		public IList<Playlist> Items { get; set; }
	}

	public class Playlist
	{
		public string Id { get; set; }
		public PlaylistSnippet Snippet { get; set; }
	}

	public class PlaylistSnippet
	{
		public string ChannelId { get; set; }
		public string Title { get; set; }
	}

	public class PlaylistItemListResponse
	{
		public IList<PlaylistItem> Items { get; set; }
	}

	public class PlaylistItem
	{
		public PlaylistItemSnippet Snippet { get; set; }
	}

	public class PlaylistItemSnippet
	{
		public string PlaylistId { get; set; }
		public string Title { get; set; }
		public string Description { get; set; }
		public ThumbnailDetails Thumbnails { get; set; }
		public ResourceId ResourceId { get; set; }
	}

	public class ThumbnailDetails
	{
		public Thumbnail Maxres { get; set; }
	}

	public class Thumbnail
	{
		public string Url { get; set; }
	}

	public class ResourceId
	{
		public string VideoId { get; set; }
	}
}
