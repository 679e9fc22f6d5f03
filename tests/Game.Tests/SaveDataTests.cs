/*
 * Checks that SaveData survives a ToBytes/FromBytes round trip with every public int, long, bool
 * and string field set to a distinct value. It also checks that FromBytes throws
 * SerializationException when given BinaryFormatter bytes for a different type.
 */
using System;
using System.IO;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using Xunit;

public class SaveDataTests
{
	[Fact]
	public void CloudSaveBytesRoundTripEveryField()
	{
		SaveData data = new SaveData();
		int n = 1;
		foreach (var f in typeof(SaveData).GetFields())
		{
			// The counter makes each value unique, and the long offset puts longs above the int
			// range. For example, n = 2 gives 10000000002. Fields of other types keep their
			// defaults.
			if (f.FieldType == typeof(int)) f.SetValue(data, n++);
			else if (f.FieldType == typeof(long)) f.SetValue(data, 10000000000L + n++);
			else if (f.FieldType == typeof(bool)) f.SetValue(data, n++ % 2 == 0);
			else if (f.FieldType == typeof(string)) f.SetValue(data, "s" + n++);
		}
		SaveData back = SaveData.FromBytes(SaveData.ToBytes(data));
		foreach (var f in typeof(SaveData).GetFields()) Assert.Equal(f.GetValue(data), f.GetValue(back));
	}

	[Serializable]
	public class Intruder { public int x = 1; }

	[Fact]
	public void BytesNamingAnotherTypeAreRefused()
	{
		byte[] bytes;
		using (MemoryStream ms = new MemoryStream())
		{
			new BinaryFormatter().Serialize(ms, new Intruder());
			bytes = ms.ToArray();
		}
		Assert.Throws<SerializationException>(() => SaveData.FromBytes(bytes));
	}
}
