using System;
using System.Linq;
using DorbeRia;
using Xunit;

public class PacketTwisterTests
{
	static readonly Type[] Variants = typeof(PacketTwister).Assembly.GetTypes()
		.Where(t => t.IsSubclassOf(typeof(PacketTwister)) && !t.IsAbstract).ToArray();

	[Fact]
	public void CorrectGivesBackWhatTwistChanged()
	{
		Assert.Equal(124, Variants.Length);
		var random = new System.Random(7);
		foreach (Type type in Variants)
		{
			var twister = (PacketTwister)Activator.CreateInstance(type);
			foreach (var band in new[] { (4, 8), (8, 16), (16, 32), (32, 101) })
			{
				for (int length = band.Item1; length < band.Item2; length += Math.Max(1, (band.Item2 - band.Item1) / 4))
				{
					byte[] packet = new byte[length];
					random.NextBytes(packet);
					byte[] data = (byte[])packet.Clone();
					twister.Twist(data, length);
					Assert.False(packet.SequenceEqual(data), type.Name + " left a packet of " + length + " unchanged");
					twister.Correct(data, length);
					Assert.True(packet.SequenceEqual(data), type.Name + " did not give back a packet of " + length);
				}
			}
			byte[] whole = { 9, 8, 7, 6, 5, 4, 3, 2, 1, 0 };
			byte[] stated = (byte[])whole.Clone();
			twister.Twist(stated, 40);
			twister.Correct(stated, 40);
			Assert.True(whole.SequenceEqual(stated), type.Name + " did not give back a packet shorter than its stated length");
			byte[] small = { 1, 2, 3 };
			twister.Twist(small, small.Length);
			twister.Correct(small, small.Length);
			Assert.Equal(new byte[] { 1, 2, 3 }, small);
		}
	}
}
