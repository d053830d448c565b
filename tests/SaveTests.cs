// Save data: written by one run of the host, read back by the next; the format's rules.
using System.IO;
using Xunit;

public class SaveTests
{
	[Fact]
	public void SaveWrittenByOneRunIsReadByTheNext()
	{
		string save = HostRun.NewSave();
		HostRun.UseSave(save);
		DataManager.Instance.Point = 1200;
		LuvPowerManager.points = 34;
		DataManager.Instance.BgmEnabled = false;
		HostRun.Run(save, "pause", "quit");

		HostRun.UseSave(save);
		Assert.NotEqual(System.DateTime.MinValue, DataManager.Instance.lastSleepDate);
		string output = HostRun.Run(save, "show CommonPermanent/Header");
		Assert.Contains("LabelHappyPoint (-200.0, 0.0, 0.0) label=\"1200\"", output);
		Assert.Contains("label=\"34\"", output);
		Assert.DoesNotContain("[sound] play BGM", output);
	}

	[Fact]
	public void MissingOtherVersionOrShortFileStartsNewGame()
	{
		string save = HostRun.NewSave();
		HostRun.UseSave(save);
		Assert.True(DataManager.Instance.isFirstStart);
		DataManager.Instance.Point = 50;
		DataManager.Instance.SaveData();

		byte[] bytes = File.ReadAllBytes(Path.Combine(save, DataManager.FileName));
		HostRun.UseSave(save);
		Assert.Equal(50, DataManager.Instance.Point);

		bytes[0] = (byte)(AppConst.SaveDataVersion + 1);
		File.WriteAllBytes(Path.Combine(save, DataManager.FileName), bytes);
		HostRun.UseSave(save);
		Assert.Equal(0, DataManager.Instance.Point);

		bytes[0] = (byte)AppConst.SaveDataVersion;
		File.WriteAllBytes(Path.Combine(save, DataManager.FileName), bytes[..20]);
		HostRun.UseSave(save);
		Assert.Equal(0, DataManager.Instance.Point);
		Assert.True(DataManager.Instance.roomDataList[0].isUnlocked);
	}

	[Fact]
	public void ArraysKeepOrderAndStringsTakeTheirFixedLength()
	{
		var stream = new MemoryStream();
		var writer = new BinaryWriter(stream);
		DataIOUtil.WriteIntArray(writer, new[] { 3, -1, 7 });
		DataIOUtil.WriteLongArray(writer, new[] { 1L << 40 });
		DataIOUtil.WriteBoolArray(writer, new[] { true, false });
		DataIOUtil.WriteByteString(writer, "abc", 8);
		DataIOUtil.WriteByteString(writer, "0123456789", 4);
		writer.Flush();
		Assert.Equal(3 * 4 + 8 + 2 + 8 + 4, stream.Length);

		stream.Position = 0;
		var reader = new BinaryReader(stream);
		int[] ints = new int[3]; long[] longs = new long[1]; bool[] bools = new bool[2];
		DataIOUtil.ReadIntArray(reader, ints);
		DataIOUtil.ReadLongArray(reader, longs);
		DataIOUtil.ReadBoolArray(reader, bools);
		Assert.Equal(new[] { 3, -1, 7 }, ints);
		Assert.Equal(1L << 40, longs[0]);
		Assert.Equal(new[] { true, false }, bools);
		Assert.Equal("abc", DataIOUtil.ReadByteString(reader, 8));
		Assert.Equal("0123", DataIOUtil.ReadByteString(reader, 4));
	}
}
