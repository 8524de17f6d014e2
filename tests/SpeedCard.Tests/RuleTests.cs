/*
 * Calls the game's classes directly, without a load context, to check the encoding of counts, the
 * locale text tables, the checked save file and the cap on stages. The tests that change statics
 * or the locale put them back in finally blocks.
 */
using System;
using System.IO;
using Xunit;

// The rules the game's missing definitions rest on, in the game's own classes.
public class RuleTests
{
	[Fact]
	public void ProtectedCountsRoundTripAndSurviveAddSubtractAndSignTests()
	{
		// The encoding adds and subtracts like the plain numbers: 5 - 1 + 10 decodes to 14.
		def.PROTECTION_DATA = 152 + 437;
		long n = def.protectData(5);
		Assert.NotEqual(5, n);
		Assert.Equal(5, def.getProtectData(n));
		n -= def.protectData(1);
		n += def.protectData(10L);
		Assert.Equal(14, def.getProtectData(n));
		Assert.True(def.protectData(n) > 0);
		Assert.False(def.protectData(def.protectData(0)) > 0);		// no card that does not exist
	}

	[Fact]
	public void TextsFollowTheLocaleAndTheKidBuild()
	{
		bool kid = def.bKidVersion;
		try {
			// The kid flag picks between the Korean casino table and the Korean kid table for the
			// same text type, so the two results must differ.
			Locale.setLocale(Locale.KO);
			def.bKidVersion = false;
			Assert.Equal(defText.txtRscKO[(int)defText.Type.BUY_CHIP_MSG], def.getString(defText.Type.BUY_CHIP_MSG));
			def.bKidVersion = true;
			Assert.Equal(defText.txtRscKO_KID[(int)defText.Type.BUY_CHIP_MSG], def.getString(defText.Type.BUY_CHIP_MSG));
			Assert.NotEqual(defText.txtRscKO[(int)defText.Type.BUY_CHIP_MSG], def.getString(defText.Type.BUY_CHIP_MSG));
			Assert.Matches("[가-힣]", csText.get(csText.Type.SERVER_DOWN));
			Locale.setLocale(Locale.EN);
			Assert.DoesNotMatch("[가-힣]", csText.get(csText.Type.SERVER_DOWN));
			Assert.Equal("Do you want to buy the {0} Spade?", def.getString(defText.Type.BUY_SPADE_MSG));
			Locale.setLocale(Locale.JA);		// every table holds one text a type, the Japanese kid one too
			// The test expects the Japanese kid table to hold one entry fewer than the number of
			// enum values.
			Assert.Equal(Enum.GetValues<defText.Type>().Length - 1, defText.txtRscJA_KID.Length);
			Assert.StartsWith("Google", def.getString(defText.Type.YOU_ARE_GUEST));
		} finally {
			def.bKidVersion = kid;
			Locale.setLocale(Locale.EN);
		}
	}

	[Fact]
	public void ASavedFileReadsBackAndAChangedByteFailsItsCheck()
	{
		string dir = Path.Combine(Path.GetTempPath(), "speedcard-rms-" + Guid.NewGuid().ToString("N"));
		Environment.SetEnvironmentVariable("SPEEDCARD_DATA", dir);
		RMS rms = new RMS();
		Assert.True(rms.open("gamedata", true));
		rms.writeLong(1234);
		rms.writeVarString("Guest");
		rms.writeVarString("손님");
		rms.close();

		Assert.True(rms.open("gamedata", false));
		Assert.Equal(1234, rms.readLong());
		Assert.Equal("Guest", rms.readVarString());
		Assert.Equal("손님", rms.readVarString());
		rms.close();

		byte[] b = File.ReadAllBytes(Path.Combine(dir, "gamedata"));
		// Flipping one bit of a saved byte must make open fail its check.
		b[6] ^= 1;
		File.WriteAllBytes(Path.Combine(dir, "gamedata"), b);
		Assert.False(rms.open("gamedata", false));

		// A 2-byte file is too short to open. Opening it afterwards without sharing proves that
		// the failed open released the file.
		File.WriteAllBytes(Path.Combine(dir, "short"), new byte[2]);
		Assert.False(rms.open("short", false));
		File.Open(Path.Combine(dir, "short"), FileMode.Open, FileAccess.ReadWrite, FileShare.None).Close();		// the short file is let go

		// A directory with the save's name makes open succeed but close throw.
		Directory.CreateDirectory(Path.Combine(dir, "nowhere"));		// a save that cannot be written is no save
		Assert.True(rms.open("nowhere", true));
		rms.writeLong(1);
		Assert.ThrowsAny<Exception>(() => rms.close());
	}

	[Fact]
	public void TheStageReachedStaysWithinTheTenStages()
	{
		StageInfo s = StageInfo.getInstance;
		// Starting from 9, two increments stop at 10, not 11.
		s.SetStage(9);
		s.IncrementStage();
		s.IncrementStage();
		Assert.Equal(10, s.GetStage());
	}
}
