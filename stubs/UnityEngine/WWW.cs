// Stand-in for the Unity engine: WWW. http(s) through HttpClient, file:// from disk. The request is finished
// when the constructor returns, so runs repeat frame for frame; a coroutine that yields it goes on next frame.
using System;
using System.IO;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;

namespace UnityEngine
{
	public class WWW : IDisposable
	{
		static readonly HttpClient client = new HttpClient { Timeout = TimeSpan.FromSeconds(10) };
		readonly Task<byte[]> task;
		public string url { get; private set; }

		public WWW(string url)
		{
			this.url = url;
			task = Task.Run(async () =>
			{
				if (url.StartsWith("file://")) return File.ReadAllBytes(new Uri(url).LocalPath);
				return await client.GetByteArrayAsync(url);
			});
			Wait();
		}
		public bool isDone { get { return task.IsCompleted; } }
		void Wait() { try { task.Wait(); } catch (AggregateException) { } }
		public byte[] bytes { get { Wait(); return task.IsFaulted ? new byte[0] : task.Result; } }
		public string text { get { return Encoding.UTF8.GetString(bytes); } }
		public Texture2D texture
		{
			get
			{
				byte[] b = bytes;
				// The size of a PNG is read from its header; anything else gives a small blank texture.
				if (b.Length > 24 && b[1] == 'P' && b[2] == 'N' && b[3] == 'G')
					return new Texture2D(ReadInt(b, 16), ReadInt(b, 20)) { name = url };
				return new Texture2D(8, 8) { name = url };
			}
		}
		static int ReadInt(byte[] b, int at) { return b[at] << 24 | b[at + 1] << 16 | b[at + 2] << 8 | b[at + 3]; }
		public void Dispose() { }
	}
}
