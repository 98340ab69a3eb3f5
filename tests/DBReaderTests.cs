using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using DB;
using DBTree;
using Xunit;

namespace SELVETIX.Tests
{
	// The four archive formats read through DB.BD as the viewer calls it, on the samples of make_archives.py.
	public class DBReaderTests
	{
		static DateTime Time(string s)
		{
			return DateTime.ParseExact(s, "yyyy-MM-dd HH:mm:ss.fff", CultureInfo.InvariantCulture);
		}

		static List<string[]> Rows(string sample, string kind)
		{
			return Samples.Expected(sample).FindAll(r => r[0] == kind && (kind != "point" || r[1] == "0"));
		}

		static Device_Variables Open(string sample, out BD bd)
		{
			bd = new BD();
			Device_Variables dev = bd.Initiate(Samples.InitPath(sample));
			Assert.NotNull(dev);
			return dev;
		}

		[Theory]
		[InlineData("s59", "Pen1|Pen2|Pen3", "Flow1")]
		[InlineData("s69", "Канал 1|Канал 2|Канал 3|Канал 4|Канал 5|Канал 6|Тренд 1|Тренд 2|Тренд 3|Тренд 4|Тренд 5|Тренд 6", "")]
		[InlineData("s59t2", "Pen1|Pen2|Pen3", "Flow1")]
		[InlineData("tm51", "Канал 1|Канал 2|Канал 3|Канал 4", "")]
		public void OpensWithPenAndReportNames(string sample, string pens, string reports)
		{
			BD bd;
			Device_Variables dev = Open(sample, out bd);
			var names = new List<string>();
			foreach (Pen_Class p in dev.Pen) names.Add(p.Name);
			Assert.Equal(pens, string.Join("|", names));
			names.Clear();
			foreach (Report_Class r in dev.Report) names.Add(r.Name);
			Assert.Equal(reports, string.Join("|", names));
		}

		// All 72 points of pen 0 from the first record's own time (more are asked for than remain),
		// then the first state of every limit, trend, event and relay.
		[Theory]
		[InlineData("s59")]
		[InlineData("s69")]
		[InlineData("s59t2")]
		[InlineData("tm51")]
		public void ReadsPenAndStatesFromFirstRecord(string sample)
		{
			BD bd;
			Device_Variables dev = Open(sample, out bd);
			Pen_Class pen = (Pen_Class)dev.Pen[0];
			List<string[]> points = Rows(sample, "point");
			DateTime first = Time(points[0][2]);
			var ar = new ArrayList();
			Assert.True(bd.SetIndex(pen, first, 1));
			Assert.True(bd.GetBlock(pen, points.Count + 1, ref ar));
			var got = new List<string>();
			var want = new List<string>();
			foreach (PenData d in ar) got.Add(d.DT.ToString("HH:mm:ss") + " " + d.Value.ToString(CultureInfo.InvariantCulture) + " " + d.Error);
			foreach (string[] r in points)
				want.Add(Time(r[2]).ToString("HH:mm:ss") + " " + double.Parse(r[3], CultureInfo.InvariantCulture).ToString(CultureInfo.InvariantCulture) + " " + r[4]);
			Assert.Equal(want, got);

			var seen = new List<string>();
			foreach (string[] r in Rows(sample, "state"))
			{
				if (seen.Contains(r[1] + r[2])) continue;
				seen.Add(r[1] + r[2]);
				bool ok = false;
				ar = new ArrayList();
				if (r[1] == "ust")
				{
					Ust_Class u = pen.Ust.Cast<Ust_Class>().First(x => x.Name == r[2]);
					ok = bd.SetIndex(u, first, 1) && bd.GetBlock(u, 100, ref ar);
				}
				else if (r[1] == "trend")
				{
					Trend_Class t = pen.Trend.Cast<Trend_Class>().First(x => x.Name == r[2]);
					ok = bd.SetIndex(t, first, 1) && bd.GetBlock(t, 100, ref ar);
				}
				else if (r[1] == "event")
				{
					Event_Class e = dev.Event.Cast<Event_Class>().First(x => x.Name == r[2]);
					ok = bd.SetIndex(e, first, 1) && bd.GetBlock(e, 100, ref ar);
				}
				else
				{
					Relay_Class l = dev.Relay.Cast<Relay_Class>().First(x => x.Name == r[2]);
					ok = bd.SetIndex(l, first, 1) && bd.GetBlock(l, 100, ref ar);
				}
				Assert.True(ok, r[2]);
				Assert.NotEmpty(ar);
				SetData s = (SetData)ar[0];
				Assert.Equal(r[2] + " " + r[3] + " " + r[4], r[2] + " " + s.DT.ToString("yyyy-MM-dd HH:mm:ss.fff") + " " + (s.State ? 1 : 0));
			}
		}

		// After a read further on, a window that starts a day before the data (a day folder s59t2 lacks) starts at the first record.
		[Fact]
		public void T2WindowFromDayBeforeStartsAtFirstRecord()
		{
			BD bd;
			Device_Variables dev = Open("s59t2", out bd);
			Pen_Class pen = (Pen_Class)dev.Pen[0];
			List<string[]> points = Rows("s59t2", "point");
			var ar = new ArrayList();
			Assert.True(bd.SetIndex(pen, Time(points[points.Count - 1][2]), 1));
			Assert.True(bd.SetIndex(pen, Time(points[0][2]).AddDays(-1), 1));
			Assert.True(bd.GetBlock(pen, 1, ref ar));
			Assert.Equal(Time(points[0][2]), ((PenData)ar[0]).DT);
		}

		// A sample copied into a new folder, to be changed there; returns the copy's Initiate path.
		static string CopySample(string sample)
		{
			string to = StoreJobsTests.NewFolder(sample);
			App.CopyTree(Path.Combine(Samples.Root, sample), to);
			return Path.Combine(to, "DEV", "CFG");
		}

		// ТМ51хх: a read with a negative count gives the frames before the pointer and moves the pointer back over them.
		[Fact]
		public void Tm51ReadsBackwardFromThePointer()
		{
			BD bd;
			Device_Variables dev = Open("tm51", out bd);
			Pen_Class pen = (Pen_Class)dev.Pen[0];
			List<string[]> points = Rows("tm51", "point");
			var ar = new ArrayList();
			Assert.True(bd.SetIndex(pen, Time(points[36][2]), 1));
			for (int from = 18; from >= 0; from -= 18)
			{
				Assert.True(bd.GetBlock(pen, -18, ref ar));
				Assert.Equal(points.Skip(from).Take(18).Select(r => Time(r[2])), ar.Cast<PenData>().Select(d => d.DT));
			}
		}

		// ТМ51хх over two folders: the first cut to 4 frames, the second the whole sample a day later;
		// each folder is counted over its own frames.
		[Fact]
		public void Tm51CountsOverTwoFolders()
		{
			string path = CopySample("tm51"), db = Path.Combine(path, "DB");
			string first = Path.Combine(db, "000000", "ARH0001.AR4");
			byte[] data = File.ReadAllBytes(first);
			byte[] later = (byte[])data.Clone();
			for (int frame = 256; frame + 256 <= later.Length; frame += 256)
				for (int at = frame + 2; at < frame + 9 * 26; at += 26)
					if (BitConverter.ToUInt32(later, at) != 0)
						BitConverter.GetBytes(BitConverter.ToUInt32(later, at) + (1u << 17)).CopyTo(later, at);
			Directory.CreateDirectory(Path.Combine(db, "000001"));
			File.WriteAllBytes(Path.Combine(db, "000001", "ARH0001.AR4"), later);
			File.WriteAllBytes(first, data.Take(256 + 4 * 256 + 4).ToArray());
			var bd = new BD();
			Device_Variables dev = bd.Initiate(path);
			List<string[]> points = Rows("tm51", "point");
			Assert.Equal(36 + 61, bd.GetPointCount((Pen_Class)dev.Pen[0], Time(points[0][2]), Time(points[60][2]).AddDays(1)));
		}

		// PMT69: an archive whose only session has no readable date in its first record (month 13, checksum kept) opens, and does not hang.
		[Fact]
		public void S69OpensSessionWithUnreadableFirstDate()
		{
			string path = CopySample("s69");
			string fast = Directory.GetFiles(path, "fast_dat.selvetix", SearchOption.AllDirectories)[0];
			byte[] data = File.ReadAllBytes(fast);
			data[1024 + 59] = 13;
			int sum = 0;
			for (int i = 1024; i < 1024 + 8 * 61; i++) sum += data[i];
			Array.Copy(BitConverter.GetBytes(sum), 0, data, 1024 + 509, 3);
			File.WriteAllBytes(fast, data);
			var open = System.Threading.Tasks.Task.Run(() => new BD().Initiate(path));
			Assert.True(open.Wait(30000));
			Assert.NotNull(open.Result);
		}

		// Over the exact span, and from before the data up to the last record; the pen's own count.
		[Theory]
		[InlineData("s59")]
		[InlineData("s69")]
		[InlineData("s59t2")]
		[InlineData("tm51")]
		public void CountsPointsOverSpan(string sample)
		{
			BD bd;
			Device_Variables dev = Open(sample, out bd);
			List<string[]> points = Rows(sample, "point");
			DateTime first = Time(points[0][2]), last = Time(points[points.Count - 1][2]);
			Assert.Equal(72, bd.GetPointCount((Pen_Class)dev.Pen[0], first, last));
			Assert.Equal(72, bd.GetPointCount((Pen_Class)dev.Pen[0], first.AddHours(-1), last));
			Assert.Equal(72, ((Pen_Class)dev.Pen[0]).PointCount);
		}

		// A window from between two records up to a record's own time loads just the points written in it, and GetPointCount counts them (none between two records).
		[Theory]
		[InlineData("s59")]
		[InlineData("s69")]
		[InlineData("s59t2")]
		[InlineData("tm51")]
		public void LoadsAndCountsWindow(string sample)
		{
			BD bd;
			Device_Variables dev = Open(sample, out bd);
			Pen_Class pen = (Pen_Class)dev.Pen[0];
			DateTime min = Time("2024-03-15 12:08:24.000"), max = Time("2024-03-15 12:09:30.000");
			List<string> want = Rows(sample, "point").Where(r => Time(r[2]) >= min && Time(r[2]) <= max)
				.Select(r => Time(r[2]).ToString("HH:mm:ss") + " " + double.Parse(r[3], CultureInfo.InvariantCulture).ToString(CultureInfo.InvariantCulture)).ToList();
			var ar = new ArrayList();
			Assert.True(bd.SetIndex(pen, min, 1));
			bd.GetBlock(pen, 100, ref ar);
			Assert.Equal(want, ar.Cast<PenData>().Where(d => d.DT <= max).Select(d => d.DT.ToString("HH:mm:ss") + " " + d.Value.ToString(CultureInfo.InvariantCulture)).ToList());
			Assert.Equal(want.Count, bd.GetPointCount(pen, min, max));
			Assert.Equal(0, bd.GetPointCount(pen, min, min.AddSeconds(5)));
		}

		// The first search finds 88.25, the next one 99.5 (record 50, on a later page or frame); a search that ends before the last record finds 88.25 too.
		[Theory]
		[InlineData("s59")]
		[InlineData("s69")]
		[InlineData("s59t2")]
		[InlineData("tm51")]
		public void SearchFindsBothPlantedValues(string sample)
		{
			BD bd;
			Device_Variables dev = Open(sample, out bd);
			Pen_Class pen = (Pen_Class)dev.Pen[0];
			List<string[]> points = Rows(sample, "point");
			bool next = false;
			PenData early = null;
			Assert.True(bd.Search(pen, Time(points[0][2]), Time(points[60][2]), 80, 100, 0, next, ref early));
			Assert.Equal(Rows(sample, "search")[0][1], early.Value.ToString(CultureInfo.InvariantCulture));
			foreach (string[] r in Rows(sample, "search"))
			{
				PenData pd = null;
				Assert.True(bd.Search(pen, Time(points[0][2]), Time(points[points.Count - 1][2]), 80, 100, 0, next, ref pd), r[1]);
				Assert.Equal(r[1] + " " + r[2], pd.Value.ToString(CultureInfo.InvariantCulture) + " " + pd.DT.ToString("yyyy-MM-dd HH:mm:ss.fff"));
				next = true;
			}
		}
	}
}
