using System;
using System.IO;
using System.Security.Cryptography;
using System.Text;
using UnityEngine;
using Xunit;

public class LibraryTests
{
	[Fact]
	public void DecryptGivesBackTheText()
	{
		byte[] key = Encoding.Unicode.GetBytes("KEY0");
		var des = DES.Create();
		var ms = new MemoryStream();
		using (var cs = new CryptoStream(ms, des.CreateEncryptor(key, key), CryptoStreamMode.Write))
		{
			byte[] text = Encoding.Unicode.GetBytes("level 7, Ann");
			cs.Write(text, 0, text.Length);
		}
		Assert.Equal("level 7, Ann", testjiami.Decrypt(Convert.ToBase64String(ms.ToArray())));
		Assert.ThrowsAny<CryptographicException>(() => testjiami.Decrypt(Convert.ToBase64String(new byte[8])));
	}

	[Fact]
	public void MathTurnsHeadingsIntoImpulsesAndGaps()
	{
		Vector3 east = MyMath.GetImpuseByAngles(90, 10);
		Assert.Equal(10f, east.x, 4);
		Assert.Equal(0f, east.z, 4);
		Assert.Equal(-10f, MyMath.GetImpuseByAngles(180, 10).z, 4);
		Assert.Equal(20f, MyMath.GetAngle(350, 10));
		Assert.Equal(30f, MyMath.GetAngle(10, 40));
	}

	[Fact]
	public void MediationSettingNamesItsVendor()
	{
		Assert.Equal("AdColony", new MoPubMediationSetting("AdColony")["adVendor"]);
	}
}
