/*
 * Checks IniFile against temporary files: a key is read only from its own section, with the
 * default returned otherwise, and writing replaces keys in place, adds keys and sections, creates
 * a missing file and leaves an unreadable one alone.
 */
using System.IO;
using Xunit;

namespace CursorClient.Tests
{
	public class IniFileTests
	{
		string Ini(string text)
		{
			string path=Path.GetTempFileName();
			File.WriteAllText(path,text);
			return path;
		}

		[Fact]
		public void ReadsOnlyItsOwnSectionWithDefaults()
		{
			// Opacity also sits in [other], so getting 9 shows the search stays inside [main];
			// HideTime exists only under [last].
			string path=Ini("[other]\nOpacity=1\n[main]\nXoffset=7\nOpacity=9\n[last]\nHideTime=5\n");
			Assert.Equal("9",IniFile.ReadString(path,"main","Opacity","d"));
			Assert.Equal("d",IniFile.ReadString(path,"main","HideTime","d"));
			Assert.Equal("d",IniFile.ReadString(path,"none","Opacity","d"));
			Assert.Equal("d",IniFile.ReadString(path+".missing","main","Opacity","d"));
		}

		[Fact]
		public void WriteReplacesInPlaceAndAddsKeysAndSections()
		{
			string path=Ini("[main]\nXoffset=7\nOpacity=9\n[last]\nHideTime=5\n");
			IniFile.WriteString(path,"main","Opacity","100");
			IniFile.WriteString(path,"main","Bump","20");
			IniFile.WriteString(path,"extra","Key","x");
			// A new key lands at the end of its own section, before [last], and a new section goes
			// at the end; carriage returns are stripped so either line ending passes.
			Assert.Equal("[main]\nXoffset=7\nOpacity=100\nBump=20\n[last]\nHideTime=5\n[extra]\nKey=x\n",File.ReadAllText(path).Replace("\r",""));
		}

		[Fact]
		public void WriteCreatesAMissingFile()
		{
			string path=Path.Combine(Path.GetTempPath(),Path.GetRandomFileName());
			IniFile.WriteString(path,"main","Opacity","100");
			IniFile.WriteString(path,"main","Bump","20");
			Assert.Equal("100",IniFile.ReadString(path,"main","Opacity","d"));
			Assert.Equal("20",IniFile.ReadString(path,"main","Bump","d"));
		}

		[Fact]
		public void WriteKeepsTheFileWhenItCannotBeRead()
		{
			string path=Ini("[main]\nOpacity=9\n");
			// The exclusive lock makes the read fail, and the file must then stay as it was rather
			// than be rewritten from nothing.
			using(new FileStream(path,FileMode.Open,FileAccess.Read,FileShare.None))
				IniFile.WriteString(path,"main","Bump","20");
			Assert.Equal("[main]\nOpacity=9\n",File.ReadAllText(path));
		}
	}
}
