using BridaVex.BmsFile;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using System.Xml;

namespace BridaVex.BmsFile.BMSUtils
{
	/// <summary>
	/// Reads and writes point data in two layouts. The binary layout starts with a 16-bit record
	/// count followed by fixed-size records. The XML layout is a PDRecords root holding one PD
	/// element per record.
	/// </summary>
	public class PtDataTable
	{
		/// <summary>
		/// Stands for "no limit" on maxheight, maxwidth and maxlength. The XML writer leaves out
		/// any size that is not below this value, and the XML readers put it back as the default.
		/// </summary>
		private float PT_DEFAULT_SIZE; // = 10000F

		public PtDataTable()
		{
            PT_DEFAULT_SIZE = 10000f; // = 10000F
		}

		// Load PD
		public F4Structs.PtDataType[] LoadPD(string DefaultDir, string fName, ref bool ReadXml)
		{
			var PtDataEntriesOrg = default(F4Structs.PtDataType[]);

			// culture情報を"en-US"にして、実行スレッドにアタッチする
			System.Threading.Thread.CurrentThread.CurrentCulture = new CultureInfo("en-US");

			// culture.NumberFormatプロパティの値を変更する場合は、可変(変更可能な)CultureInfoオブジェクが必要
			System.Threading.Thread.CurrentThread.CurrentCulture.NumberFormat.NumberDecimalSeparator = ".";

			if (ReadXml)
			{
				if (File.Exists(fName)) // ファイルがすでに存在していた場合
				{
					PtDataEntriesOrg = ReadXmlPD(fName);
				}
				else
				{
					// The name is lower-cased before the replace because Replace matches case
					// exactly. A name such as "Falcon4_PD.xml" would not otherwise map to
					// "falcon4.pd".
					fName = Strings.LCase(fName);
					fName = fName.Replace("falcon4_pd.xml", "falcon4.pd");
					if (File.Exists(fName))
					{
						PtDataEntriesOrg = ReadPtTable(fName);
						// Tells the caller that binary data was loaded, so a save goes out in
						// binary too.
						ReadXml = false;
					}
					else
					{
						fName = DefaultDir + @"falcon4_pd.xml";
						if (File.Exists(fName))
						{
							PtDataEntriesOrg = ReadXmlPD(fName);
						}
						else
						{
							fName = Strings.LCase(fName);
							fName = fName.Replace("falcon4_pd.xml", "falcon4.pd");
							if (File.Exists(fName))
							{
								PtDataEntriesOrg = ReadPtTable(fName);
								ReadXml = false;
							}
						}
					}
				}
			}
			else if (File.Exists(fName))
			{
				PtDataEntriesOrg = ReadPtTable(fName);
			}
			else
			{
				fName = DefaultDir + @"falcon4.pd";
				if (File.Exists(fName))
				{
					PtDataEntriesOrg = ReadPtTable(fName);
				}
			}

			return PtDataEntriesOrg;
		}

		// Save PD
		public bool SavePD(F4Structs.PtDataType[] PtDataEntries, string fName, ref bool ReadXml)
		{
			bool ret = false;

			if (Information.IsNothing(PtDataEntries))
			{
				return false;
			}

			if (ReadXml == true)
			{
				ret = WriteXmlPD(PtDataEntries, fName);
			}
			else
			{
				byte[] pt = new byte[1];
				// The whole file image is built in memory first and then written in a single call.
				pt = WriteFalconPD(PtDataEntries);
				try
				{
					using (var stream = new FileStream(fName, FileMode.Create))
					{
						stream.Write(pt, 0, pt.Length);
						stream.Close();
						ret = true;
					}
				}
				catch (Exception)
				{
					ret = false;
				}
			}

			return ret;
		}

		/// <summary>
		/// Binary layout: a little-endian int16 record count, then 12 bytes per record. Each record
		/// holds xOffset (float), yOffset (float), type (byte), flags (byte) and 2 pad bytes.
		/// Example: 3 records take 2 + 3*12 = 38 bytes. Returns null if the file is missing.
		/// </summary>
		public F4Structs.PtDataType[] ReadPtTable(string PtTableFilePath)
		{
			int i;
			short idx;

			if (!File.Exists(PtTableFilePath))
			{
				return null;
			}

			var stream = new FileStream(PtTableFilePath, FileMode.Open, FileAccess.Read);

			// The buffer is one byte longer than the file. Every read stays inside the file as
			// long as the count matches the data that follows it.
			byte[] bytes = new byte[(int)stream.Length + 1];
			stream.Read(bytes, 0, (int)stream.Length);
			stream.Close();

			// number of pt records
			int nCur = 0;
			// The count is signed 16-bit, so a header of 0 gives an empty array.
			short nPtRec = BitConverter.ToInt16(bytes, nCur);
			nCur = nCur + 2;

			// create pt
			var PtDataEntries = new F4Structs.PtDataType[nPtRec - 1 + 1];

			{
				i = nPtRec - 1;
				for (idx = 0; idx <= i; idx++)
				{
					var pt = default(F4Structs.PtDataType);

					// Read XOffset
					pt.xOffset = BitConverter.ToSingle(bytes, nCur);
					nCur = nCur + 4;

					// Read YOffset
					pt.yOffset = BitConverter.ToSingle(bytes, nCur);
					nCur = nCur + 4;

					// Read Type
					pt.type = bytes[nCur];
					nCur = nCur + 1;

					// Read Flags
					pt.flags = bytes[nCur];
					nCur = nCur + 1;

					// Skip pad
					nCur = nCur + 2;

					PtDataEntries[idx] = pt;
				}
			}

			return PtDataEntries;
		}

		/// <summary>
		/// Builds the binary image that ReadPtTable reads back. The header stores only the low two
		/// bytes of the Int32 length, so it must stay in step with the Int16 count on the read
		/// side.
		/// </summary>
		public byte[] WriteFalconPD(F4Structs.PtDataType[] PD)
		{
			byte[] ret = new byte[1];
			int start = 0;

			// len of array
			byte[] len = System.BitConverter.GetBytes(PD.Length);
			Array.Resize(ref ret, 2);
			// BitConverter uses the machine byte order. On little-endian hardware the first two
			// bytes are the low half of the length, for example 5 -> 05 00.
			Array.Copy(len, 0, ret, start, 2); // len
			start = start + 2;

			{
				int loopTo = PD.Length - 1;
				for (int i = 0; i <= loopTo; i++)
				{
					byte[] idx = this.WritePD(PD[i]);

					// The buffer grows by one record per step. Each step copies the whole array,
					// so the cost rises with the square of the record count.
					Array.Resize(ref ret, ret.Length + idx.Length);
					Array.Copy(idx, 0, ret, start, idx.Length); // len
					start = start + idx.Length;
				}
			}

			return ret;
		}

		/// <summary>
		/// Produces exactly 12 bytes in the order ReadPtTable expects. Reordering or resizing any
		/// field breaks round-tripping.
		/// </summary>
		public byte[] WritePD(F4Structs.PtDataType PD)
		{
			byte[] ret = new byte[1];
			int start = 0;

			byte[] bytes = System.BitConverter.GetBytes(PD.xOffset);
			Array.Resize(ref ret, 4);
			Array.Copy(bytes, 0, ret, start, 4);
			start = start + 4;

			byte[] bytes2 = System.BitConverter.GetBytes(PD.yOffset);
			Array.Resize(ref ret, ret.Length + 4);
			Array.Copy(bytes2, 0, ret, start, 4);
			start = start + 4;

			Array.Resize(ref ret, ret.Length + 1);
			ret[start] = PD.type;
			start = start + 1;

			Array.Resize(ref ret, ret.Length + 1);
			ret[start] = PD.flags;
			start = start + 1;

			// Skip pad
			Array.Resize(ref ret, ret.Length + 2);
			start = start + 2;

			return ret;
		}

		/// <summary>
		/// Streams the XML with XmlReader. Every PD start tag grows the array by one, and the child
		/// elements that follow fill in the newest entry. The Num attribute is read but does not
		/// choose the slot; document order does. Returns null if the file is missing and an empty
		/// array if it has no PD elements.
		/// </summary>
		public F4Structs.PtDataType[] ReadXmlPD(string PtTableFilePath)
		{
			if (!File.Exists(PtTableFilePath))
			{
				return null;
			}
			System.Threading.Thread.CurrentThread.CurrentCulture = new CultureInfo("en-US");
			System.Threading.Thread.CurrentThread.CurrentCulture.NumberFormat.NumberDecimalSeparator = ".";
			// Unlike the DOM readers, entries here start at all-zero struct defaults.
			var PtDataEntries = new F4Structs.PtDataType[] { };
			var nowTime = DateTime.Now;
			using (XmlReader xmlReader = XmlReader.Create(PtTableFilePath))
			{
				int i = 0;
				while (xmlReader.Read())
				{
					if (xmlReader.IsStartElement())
					{
						// PDレコード以外は処理しない
						if (Operators.CompareString(xmlReader.Name, "PDRecords", false) != 0 && Operators.CompareString(xmlReader.Name, "PD", false) == 0)
						{
							// タグ「PD」の属性「Num」を取得
							string stNum = xmlReader["Num"];
							i = i + 1;
							Array.Resize(ref PtDataEntries, i);

						}
					}

					// ノードがエレメントの場合
					if (xmlReader.NodeType == XmlNodeType.Element)
					{
						// ノード・タイプを取得
						if (xmlReader.NodeType == XmlNodeType.Element)
						{
							// 要素ノード名を取得
							string tag = xmlReader.Name;
							// Moves onto the element's text node so that Value holds its content.
							xmlReader.Read();
							// Whitespace-only text between elements contains a line break. That
							// text is treated as empty, so IsNumeric fails and nothing is assigned
							// for container elements such as PD.
							string value = !(!string.IsNullOrEmpty(xmlReader.Value) && !xmlReader.Value.Contains(Environment.NewLine)) ? "" : xmlReader.Value;

							// オフセットX座標を取得
							if (Operators.CompareString(tag, "OffsetX", false) == 0 && Versioned.IsNumeric(value))
							{
								PtDataEntries[i - 1].xOffset = Conversions.ToSingle(value);
							}

							// オフセットY座標を取得
							if (Operators.CompareString(tag, "OffsetY", false) == 0 && Versioned.IsNumeric(value))
							{
								PtDataEntries[i - 1].yOffset = Conversions.ToSingle(value);
							}

							// Type値を取得
							if (Operators.CompareString(tag, "Type", false) == 0 && Versioned.IsNumeric(value))
							{
								PtDataEntries[i - 1].type = Conversions.ToByte(value);
							}

							// Flags値を取得
							if (Operators.CompareString(tag, "Flags", false) == 0 && Versioned.IsNumeric(value))
							{
								PtDataEntries[i - 1].flags = Conversions.ToByte(value);
							}
						}
					}
				}
			}
			return PtDataEntries;
		}

		/// <summary>
		/// Writes every field of every record, with Num equal to the array index. Any existing file
		/// is deleted first. Floats are written with the invariant culture, so they read back under
		/// the en-US culture set by the readers.
		/// </summary>
		public bool WriteXmlPD(F4Structs.PtDataType[] PtDataEntries, string fName)
		{
			if (PtDataEntries == null)
			{
				return false;
			}

			// culture情報を"en-US"にして、実行スレッドにアタッチする
			System.Threading.Thread.CurrentThread.CurrentCulture = new CultureInfo("en-US");

			// culture.NumberFormatプロパティの値を変更する場合は、可変(変更可能な)CultureInfoオブジェクが必要
			System.Threading.Thread.CurrentThread.CurrentCulture.NumberFormat.NumberDecimalSeparator = ".";
			// XmlWriter.Create would overwrite the file anyway. Deleting first makes sure no old
			// content stays when the new document is shorter.
			if (File.Exists(fName))
			{
				File.Delete(fName);
			}

			if (!File.Exists(fName))
			{
				// XmlWritterSettingsで、フォーマットや文字コードを指定できる
				var xmlWriter = XmlWriter.Create(fName, new XmlWriterSettings()
				{
					Indent = true,
					IndentChars = "    "
				});
				xmlWriter.WriteStartDocument(); // ドキュメント開始タグ<?xml version=”1.0” encoding=”UTF-8”?>を出力

				// 要素として追加（開始タグ、終了タグ）
				xmlWriter.WriteStartElement("PDRecords"); // 開始タグ（ネスト1）

				int loopTo = PtDataEntries.Length - 1;
				for (int i = 0; i <= loopTo; i++)
				{
					// Xmlの数値フォーマット用
					var numberFormat = new CultureInfo("en-US", false).NumberFormat;
					numberFormat.NumberDecimalDigits = 9;

					// PDレコードの番号毎に記録
					xmlWriter.WriteStartElement("PD");
					xmlWriter.WriteAttributeString("Num", Conversions.ToString(i));

					xmlWriter.WriteElementString("OffsetX", PtDataEntries[i].xOffset.ToString(System.Globalization.CultureInfo.InvariantCulture));
					xmlWriter.WriteElementString("OffsetY", PtDataEntries[i].yOffset.ToString(System.Globalization.CultureInfo.InvariantCulture));
					xmlWriter.WriteElementString("Type", PtDataEntries[i].type.ToString());
					xmlWriter.WriteElementString("Flags", PtDataEntries[i].flags.ToString());
					xmlWriter.WriteEndElement(); // 閉じタグ(明示的に閉じタグが追加される、これがない場合は先ほど開始タグと同時に自動的に閉じタグが追加される)
				}

				xmlWriter.WriteEndDocument(); // ドキュメント終了
				xmlWriter.Close();

				// XmlWriter.Createでファイルを作成するすると**何故か最終行で改行がされないので、Appendテキストで追加**
				using (StreamWriter sw = File.AppendText(fName))
				{
					sw.WriteLine("");
				}
			}

			return true;
		}

		// Load PD Extended
		public F4Structs.PtDataTypeExtended[] LoadPDX(string DefaultDir, string fName, ref bool ReadXml, int DataReadMode)
		{
			F4Structs.PtDataTypeExtended[] PtDataEntriesOrg = null;

			System.Threading.Thread.CurrentThread.CurrentCulture = new CultureInfo("en-US");

			// culture.NumberFormatプロパティの値を変更する場合は、可変(変更可能な)CultureInfoオブジェクが必要
			System.Threading.Thread.CurrentThread.CurrentCulture.NumberFormat.NumberDecimalSeparator = ".";

			// 「ObjectiveRelatedData」のパスを作成してディレクトリ内のファイルにアクセス
			string newDirPath = Path.GetDirectoryName(fName) + "\\ObjectiveRelatedData";

			if (ReadXml)
			{
				// 【NEW:新方式】新方式のPDX読み込み
				if (DataReadMode == 0)
				{
					PtDataEntriesOrg = ReadXmlSeparatePDXNew(newDirPath);
					// A null result means only that the folder is missing. An empty folder returns
					// an empty array, and that empty array is returned as is.
					if (PtDataEntriesOrg != null)
					{
						return PtDataEntriesOrg;
					}
				}

				if (File.Exists(fName))
				{
					// The XML file is read with the DOM reader, which places each record by its
					// Num attribute.
					PtDataEntriesOrg = this.ReadXmlPDX_DOM(fName);
				}
				else
				{
					fName = Strings.LCase(fName);
					fName = fName.Replace("falcon4_pdx.xml", "falcon4.pdx");
					if (File.Exists(fName))
					{
						PtDataEntriesOrg = ReadPtTableExtended(fName);
						ReadXml = false;
					}
					else
					{
						fName = DefaultDir + @"falcon4_pdx.xml";
						if (File.Exists(fName))
						{
							PtDataEntriesOrg = this.ReadXmlPDX_DOM(fName);
						}
						else
						{
							fName = Strings.LCase(fName);
							fName = fName.Replace("falcon4_pdx.xml", "falcon4.pdx");
							if (File.Exists(fName))
							{
								PtDataEntriesOrg = ReadPtTableExtended(fName);
								ReadXml = false;
							}
						}
					}
				}
			}
			else if (File.Exists(fName))
			{
				PtDataEntriesOrg = ReadPtTableExtended(fName);
			}
			else
			{
				fName = DefaultDir + @"falcon4.pdx";
				if (File.Exists(fName))
				{
					PtDataEntriesOrg = ReadPtTableExtended(fName);
				}
			}

			return PtDataEntriesOrg;
		}

		// Save PDX
		public bool SavePDX(F4Structs.PtDataTypeExtended[] PtDataEntriesNew, string fName, ref bool ReadXml)
		{
			bool ret = false;

			// culture情報を"en-US"にして、実行スレッドにアタッチする
			System.Threading.Thread.CurrentThread.CurrentCulture = new CultureInfo("en-US");

			// culture.NumberFormatプロパティの値を変更する場合は、可変(変更可能な)CultureInfoオブジェクが必要
			System.Threading.Thread.CurrentThread.CurrentCulture.NumberFormat.NumberDecimalSeparator = ".";
			if (Information.IsNothing(PtDataEntriesNew))
			{
				return false;
			}

			if (ReadXml)
			{
				ret = WriteXmlPDX(PtDataEntriesNew, fName);
			}
			else
			{
				byte[] pt = new byte[1];
				pt = WriteFalconPDX(PtDataEntriesNew);
				try
				{
					using (var stream = new FileStream(fName, FileMode.Create))
					{
						stream.Write(pt, 0, pt.Length);
						stream.Close();
						ret = true;
					}
				}
				catch (Exception)
				{
					ret = false;
				}
			}

			return ret;
		}

		/// <summary>
		/// Binary extended layout: an int16 count, then 28 bytes per record. The record holds six
		/// floats (xOffset, yOffset, zOffset, maxheight, maxwidth, maxlength) and then the bytes
		/// type, flags, rootIdx and branchIdx, with no padding. Example: 2 records take 2 + 2*28 =
		/// 58 bytes. Heading and the fields that exist only in XML are not stored, so they stay at
		/// struct defaults.
		/// </summary>
		public F4Structs.PtDataTypeExtended[] ReadPtTableExtended(string PtTableFilePath)
		{
			if (!File.Exists(PtTableFilePath))
			{
				return null;
			}

			var stream = new FileStream(PtTableFilePath, FileMode.Open, FileAccess.Read);

			// There is one spare byte past the end of the data, as in ReadPtTable.
			byte[] bytes = new byte[(int)stream.Length + 1];
			stream.Read(bytes, 0, (int)stream.Length);
			stream.Close();

			// number of pt records
			int nCur = 0;
			short nPtRec = BitConverter.ToInt16(bytes, nCur);
			nCur = nCur + 2;

			// create pt
			var PtDataEntries = new F4Structs.PtDataTypeExtended[nPtRec - 1 + 1];
			int i;
			short idx;
			{
				i = nPtRec - 1;
				for (idx = 0; idx <= i; idx++)
				{
					var pt = default(F4Structs.PtDataTypeExtended);

					// xOffset
					pt.xOffset = BitConverter.ToSingle(bytes, nCur);
					nCur = nCur + 4;

					// yOffset
					pt.yOffset = BitConverter.ToSingle(bytes, nCur);
					nCur = nCur + 4;

					// zOffset
					pt.zOffset = BitConverter.ToSingle(bytes, nCur);
					nCur = nCur + 4;

					// maxheight
					pt.maxheight = BitConverter.ToSingle(bytes, nCur);
					nCur = nCur + 4;

					// maxwidth
					pt.maxwidth = BitConverter.ToSingle(bytes, nCur);
					nCur = nCur + 4;

					// maxlength
					pt.maxlength = BitConverter.ToSingle(bytes, nCur);
					nCur = nCur + 4;

					// type
					pt.type = bytes[nCur];
					nCur = nCur + 1;

					// flags
					pt.flags = bytes[nCur];
					nCur = nCur + 1;

					// rootNode
					pt.rootIdx = bytes[nCur];
					nCur = nCur + 1;

					// branchNode
					pt.branchIdx = bytes[nCur];
					nCur = nCur + 1;

					PtDataEntries[idx] = pt;
				}
			}

			return PtDataEntries;
		}

		/// <summary>
		/// Builds the binary image for ReadPtTableExtended. The header keeps only the low two bytes
		/// of the Int32 length.
		/// </summary>
		public byte[] WriteFalconPDX(F4Structs.PtDataTypeExtended[] PD)
		{
			byte[] ret = new byte[1];
			int start = 0;

			// len of array
			byte[] len = System.BitConverter.GetBytes(PD.Length);
			Array.Resize(ref ret, 2);
			Array.Copy(len, 0, ret, start, 2); // len
			start = start + 2;

			int loopTo = PD.Length - 1;
			for (int i = 0; i <= loopTo; i++)
			{
				byte[] idx = WritePDX(PD[i]);
				Array.Resize(ref ret, ret.Length + idx.Length);
				Array.Copy(idx, 0, ret, start, idx.Length); // len
				start = start + idx.Length;
			}

			return ret;
		}

		/// <summary>
		/// Produces exactly 28 bytes, in the field order ReadPtTableExtended reads. Heading,
		/// branchNbr and the XML-only fields are not written.
		/// </summary>
		public byte[] WritePDX(F4Structs.PtDataTypeExtended PD)
		{
			byte[] ret = new byte[1];
			int start = 0;

			byte[] bytes = System.BitConverter.GetBytes(PD.xOffset);
			Array.Resize(ref ret, 4);
			Array.Copy(bytes, 0, ret, start, 4);
			start = start + 4;

			byte[] bytes2 = System.BitConverter.GetBytes(PD.yOffset);
			Array.Resize(ref ret, ret.Length + 4);
			Array.Copy(bytes2, 0, ret, start, 4);
			start = start + 4;

			byte[] bytes3 = System.BitConverter.GetBytes(PD.zOffset);
			Array.Resize(ref ret, ret.Length + 4);
			Array.Copy(bytes3, 0, ret, start, 4);
			start = start + 4;

			byte[] bytes4 = System.BitConverter.GetBytes(PD.maxheight);
			Array.Resize(ref ret, ret.Length + 4);
			Array.Copy(bytes4, 0, ret, start, 4);
			start = start + 4;

			byte[] bytes5 = System.BitConverter.GetBytes(PD.maxwidth);
			Array.Resize(ref ret, ret.Length + 4);
			Array.Copy(bytes5, 0, ret, start, 4);
			start = start + 4;

			byte[] bytes6 = System.BitConverter.GetBytes(PD.maxlength);
			Array.Resize(ref ret, ret.Length + 4);
			Array.Copy(bytes6, 0, ret, start, 4);
			start = start + 4;

			Array.Resize(ref ret, ret.Length + 1);
			ret[start] = PD.type;
			start = start + 1;

			Array.Resize(ref ret, ret.Length + 1);
			ret[start] = PD.flags;
			start = start + 1;

			Array.Resize(ref ret, ret.Length + 1);
			ret[start] = PD.rootIdx;
			start = start + 1;

			Array.Resize(ref ret, ret.Length + 1);
			ret[start] = PD.branchIdx;
			start = start + 1;

			return ret;
		}

		/// <summary>
		/// Loads the whole file as a DOM. The array is sized to the number of PD elements, and each
		/// record is placed at its Num attribute, so Num must run from 0 to count-1. A Num that is
		/// missing or not numeric, or that lies outside that range, throws. Fields that are not
		/// present keep the defaults set below.
		/// </summary>
		public F4Structs.PtDataTypeExtended[] ReadXmlPDX_DOM(string fName)
		{
			if (!File.Exists(fName))
			{
				return null;
			}
			var PtDataEntries = new F4Structs.PtDataTypeExtended[] { };
			int partNum = 0;

			// XMLファイル
			var xmDoc = new XmlDocument();
			var nowTime = DateTime.Now;
			xmDoc.Load(fName);

			// DOMから検索
			XmlNodeList PDRecords = xmDoc.SelectNodes("/PDRecords/PD"); // Xmlドキュメントツリーを選択する
			int PtDataTypeExtendedCount = PDRecords.Count;

			// 配列のサイズを変更する
			Array.Resize(ref PtDataEntries, PtDataTypeExtendedCount);

			// Xmlから検索する
			foreach (XmlNode thisPD in PDRecords)
			{
				// 属性「Num」の取得
				string tmpNum = thisPD.Attributes.GetNamedItem("Num").Value;

				// 初期化
				PtDataEntries[Conversions.ToInteger(tmpNum)].xOffset = 0f;
				PtDataEntries[Conversions.ToInteger(tmpNum)].yOffset = 0f;
				PtDataEntries[Conversions.ToInteger(tmpNum)].zOffset = 0f;
				PtDataEntries[Conversions.ToInteger(tmpNum)].maxheight = PT_DEFAULT_SIZE;
				PtDataEntries[Conversions.ToInteger(tmpNum)].maxwidth = PT_DEFAULT_SIZE;
				PtDataEntries[Conversions.ToInteger(tmpNum)].maxlength = PT_DEFAULT_SIZE;
				PtDataEntries[Conversions.ToInteger(tmpNum)].type = 0;
				PtDataEntries[Conversions.ToInteger(tmpNum)].flags = 0;
				PtDataEntries[Conversions.ToInteger(tmpNum)].rootIdx = 0;
				PtDataEntries[Conversions.ToInteger(tmpNum)].branchIdx = 0;
				PtDataEntries[Conversions.ToInteger(tmpNum)].heading = 360f;
				int loopTo = thisPD.ChildNodes.Count - 1;

				// 指定タグで検索して読み込む
				for (int j = 0; j <= loopTo; j++)
				{
					if (Operators.CompareString(thisPD.ChildNodes[j].Name, "OffsetX", false) == 0)
					{
						string tmpX = thisPD.ChildNodes.Item(j).InnerText;
						if (Versioned.IsNumeric(tmpX))
						{
							PtDataEntries[Conversions.ToInteger(tmpNum)].xOffset = Conversions.ToSingle(tmpX);
						}
					}

					if (Operators.CompareString(thisPD.ChildNodes[j].Name, "OffsetY", false) == 0)
					{
						string tmpY = thisPD.ChildNodes.Item(j).InnerText;
						if (Versioned.IsNumeric(tmpY))
						{
							PtDataEntries[Conversions.ToInteger(tmpNum)].yOffset = Conversions.ToSingle(tmpY);
						}
					}

					if (Operators.CompareString(thisPD.ChildNodes[j].Name, "OffsetZ", false) == 0)
					{
						string tmpZ = thisPD.ChildNodes.Item(j).InnerText;
						if (Versioned.IsNumeric(tmpZ))
						{
							PtDataEntries[Conversions.ToInteger(tmpNum)].zOffset = Conversions.ToSingle(tmpZ);
						}
					}

					if (Operators.CompareString(thisPD.ChildNodes[j].Name, "MaxHeight", false) == 0)
					{
						string tmpH = thisPD.ChildNodes.Item(j).InnerText;
						if (Versioned.IsNumeric(tmpH))
						{
							PtDataEntries[Conversions.ToInteger(tmpNum)].maxheight = Conversions.ToSingle(tmpH);
						}
					}

					if (Operators.CompareString(thisPD.ChildNodes[j].Name, "MaxWidth", false) == 0)
					{
						string tmpW = thisPD.ChildNodes.Item(j).InnerText;
						if (Versioned.IsNumeric(tmpW))
						{
							PtDataEntries[Conversions.ToInteger(tmpNum)].maxwidth = Conversions.ToSingle(tmpW);
						}
					}

					if (Operators.CompareString(thisPD.ChildNodes[j].Name, "MaxLength", false) == 0)
					{
						string tmpL = thisPD.ChildNodes.Item(j).InnerText;
						if (Versioned.IsNumeric(tmpL))
						{
							PtDataEntries[Conversions.ToInteger(tmpNum)].maxlength = Conversions.ToSingle(tmpL);
						}
					}

					if (Operators.CompareString(thisPD.ChildNodes[j].Name, "Type", false) == 0)
					{
						string tmpType = thisPD.ChildNodes.Item(j).InnerText;
						if (Versioned.IsNumeric(tmpType))
						{
							PtDataEntries[Conversions.ToInteger(tmpNum)].type = Conversions.ToByte(tmpType);
						}
					}

					if (Operators.CompareString(thisPD.ChildNodes[j].Name, "Flags", false) == 0)
					{
						string tmpFlags = thisPD.ChildNodes.Item(j).InnerText;
						if (Versioned.IsNumeric(tmpFlags))
						{
							PtDataEntries[Conversions.ToInteger(tmpNum)].flags = (byte)Conversions.ToByte(tmpFlags);
						}
					}

					if (Operators.CompareString(thisPD.ChildNodes[j].Name, "RootIdx", false) == 0)
					{
						string tmpRoot = thisPD.ChildNodes.Item(j).InnerText;
						if (Versioned.IsNumeric(tmpRoot))
						{
							PtDataEntries[Conversions.ToInteger(tmpNum)].rootIdx = Conversions.ToByte(tmpRoot);
						}
					}

					if (Operators.CompareString(thisPD.ChildNodes[j].Name, "BranchIdx", false) == 0)
					{
						string tmpBranch = thisPD.ChildNodes.Item(j).InnerText;
						if (Versioned.IsNumeric(tmpBranch))
						{
							PtDataEntries[Conversions.ToInteger(tmpNum)].branchIdx = Conversions.ToByte(tmpBranch);
						}
					}
					// 【FalconPatch】Headingの読み込み
					if (Operators.CompareString(thisPD.ChildNodes[j].Name, "Heading", false) == 0)
					{
						string tmpHeading = thisPD.ChildNodes.Item(j).InnerText;
						if (Versioned.IsNumeric(tmpHeading))
						{
							PtDataEntries[Conversions.ToInteger(tmpNum)].heading = Conversions.ToSingle(tmpHeading);
						}
					}

					// This check and the branch numbering below run once for every child node, not
					// once per PD. partNum carries across records, and a flag-0x2 record restarts
					// the count at zero. The other readers repeat this same per-child order, which
					// the comparison checks depend on.
					if ((PtDataEntries[Conversions.ToInteger(tmpNum)].flags & 0x2) > 0) // Complex route point becomes once again Route point when se start a new route.
					{
						partNum = 0;
					}
					// Complex route
					if (PtDataEntries[Conversions.ToInteger(tmpNum)].rootIdx != 0)
					{
						// A record with a non-zero rootIdx bumps partNum once for each child node
						// visited after rootIdx is set. The last value it reaches becomes its
						// branchNbr.
						partNum += 1;
						PtDataEntries[Conversions.ToInteger(tmpNum)].branchNbr = (int)partNum;
					}
					// Complex object
					if (Operators.CompareString(thisPD.ChildNodes[j].Name, "TaxiwayLetter", false) == 0)
					{
						string tmpTX = thisPD.ChildNodes.Item(j).InnerText;
						if (Versioned.IsNumeric(tmpTX))
						{
							PtDataEntries[Conversions.ToInteger(tmpNum)].taxiwayLetter = Conversions.ToInteger(tmpTX);
						}
					}
					if (Operators.CompareString(thisPD.ChildNodes[j].Name, "RunwayNumber", false) == 0)
					{
						string tmpRW = thisPD.ChildNodes.Item(j).InnerText;
						if (Versioned.IsNumeric(tmpRW))
						{
							PtDataEntries[Conversions.ToInteger(tmpNum)].runwayNumber = Conversions.ToInteger(tmpRW);
						}
					}
					if (Operators.CompareString(thisPD.ChildNodes[j].Name, "RunwaySide", false) == 0)
					{
						string tmpRS = thisPD.ChildNodes.Item(j).InnerText;
						if (Versioned.IsNumeric(tmpRS))
						{
							PtDataEntries[Conversions.ToInteger(tmpNum)].runwaySide = Conversions.ToInteger(tmpRS);
						}
					}
					if (Operators.CompareString(thisPD.ChildNodes[j].Name, "ParkingPointGroup", false) == 0)
					{
						string tmpPG = thisPD.ChildNodes.Item(j).InnerText;
						if (Versioned.IsNumeric(tmpPG))
						{
							PtDataEntries[Conversions.ToInteger(tmpNum)].parkingPointGroup = Conversions.ToInteger(tmpPG);
						}
					}
					if (Operators.CompareString(thisPD.ChildNodes[j].Name, "CrossingPoint", false) == 0)
					{
						string tmpCP = thisPD.ChildNodes.Item(j).InnerText;
						if (Versioned.IsNumeric(tmpCP) && (Conversions.ToDouble(tmpCP) > 0.0))
						{
							PtDataEntries[Conversions.ToInteger(tmpNum)].isCrossingPoint = true;
						}
						else if (Operators.CompareString(Strings.LCase(tmpCP), "true", false) == 0)
						{
							PtDataEntries[Conversions.ToInteger(tmpNum)].isCrossingPoint = true;
						}
					}
				}
			}
			return PtDataEntries;
		}

		/// <summary>
		/// This is the streaming counterpart of ReadXmlPDX_DOM. Slots come from document order
		/// rather than Num, and entries start at struct defaults instead of the PT_DEFAULT_SIZE and
		/// 360 defaults. Like the DOM version, it also reads CrossingPoint.
		/// </summary>
		public F4Structs.PtDataTypeExtended[] ReadXmlPDX(string fName)
		{
			if (!File.Exists(fName))
			{
				return null;
			}
			var PtDataEntries = new F4Structs.PtDataTypeExtended[] { };
			int partNum = 0;
			var nowTime = DateTime.Now;
			using (XmlReader xmlReader = XmlReader.Create(fName))
			{
				int i = 0;
				while (xmlReader.Read())
				{
					if (xmlReader.IsStartElement())
					{
						// PDレコード以外は処理しない
						if (Operators.CompareString(xmlReader.Name, "PDRecords", false) != 0 && Operators.CompareString(xmlReader.Name, "PD", false) == 0)
						{
							// タグ「PD」の属性「Num」を取得
							string stNum = xmlReader["Num"];
							i = i + 1;
							Array.Resize(ref PtDataEntries, i);

						}
					}

					// ノードがエレメントの場合
					if (xmlReader.NodeType == XmlNodeType.Element)
					{
						// ノード・タイプを取得
						if (xmlReader.NodeType == XmlNodeType.Element)
						{
							// 要素ノード名を取得
							string tag = xmlReader.Name;
							xmlReader.Read();
							string value = !(!string.IsNullOrEmpty(xmlReader.Value) && !xmlReader.Value.Contains(Environment.NewLine)) ? "" : xmlReader.Value;

							// オフセットX座標を取得
							if (Operators.CompareString(tag, "OffsetX", false) == 0 && Versioned.IsNumeric(value))
							{
								PtDataEntries[i - 1].xOffset = Conversions.ToSingle(value);
							}

							// オフセットY座標を取得
							if (Operators.CompareString(tag, "OffsetY", false) == 0 && Versioned.IsNumeric(value))
							{
								PtDataEntries[i - 1].yOffset = Conversions.ToSingle(value);
							}

							// オフセットZ座標を取得
							if (Operators.CompareString(tag, "OffsetZ", false) == 0 && Versioned.IsNumeric(value))
							{
								PtDataEntries[i - 1].zOffset = Conversions.ToSingle(value);
							}

							// MaxHeight値を取得
							if (Operators.CompareString(tag, "MaxHeight", false) == 0 && Versioned.IsNumeric(value))
							{
								PtDataEntries[i - 1].maxheight = Conversions.ToSingle(value);
							}

							// MaxWidth値を取得
							if (Operators.CompareString(tag, "MaxWidth", false) == 0 && Versioned.IsNumeric(value))
							{
								PtDataEntries[i - 1].maxwidth = Conversions.ToSingle(value);
							}

							// MaxLength値を取得
							if (Operators.CompareString(tag, "MaxLength", false) == 0 && Versioned.IsNumeric(value))
							{
								PtDataEntries[i - 1].maxlength = Conversions.ToSingle(value);
							}

							// Type値を取得
							if (Operators.CompareString(tag, "Type", false) == 0 && Versioned.IsNumeric(value))
							{
								PtDataEntries[i - 1].type = Conversions.ToByte(value);
							}

							// Flags値を取得
							if (Operators.CompareString(tag, "Flags", false) == 0 && Versioned.IsNumeric(value))
							{
								PtDataEntries[i - 1].flags = (byte)Conversions.ToByte(value);
							}

							// RootIdx値を取得
							if (Operators.CompareString(tag, "RootIdx", false) == 0 && Versioned.IsNumeric(value))
							{
								PtDataEntries[i - 1].rootIdx = Conversions.ToByte(value);
							}

							// BranchIdx値を取得
							if (Operators.CompareString(tag, "BranchIdx", false) == 0 && Versioned.IsNumeric(value))
							{
								PtDataEntries[i - 1].branchIdx = Conversions.ToByte(value);
							}

							// Heading値を取得
							if (Operators.CompareString(tag, "Heading", false) == 0 && Versioned.IsNumeric(value))
							{
								PtDataEntries[i - 1].heading = Conversions.ToSingle(value);
							}

							// The i > 0 check guards index i - 1 for elements that come before the
							// first PD, such as the PDRecords root.
							if (i > 0 && (PtDataEntries[i - 1].flags & 0x2) > 0) // Complex route point becomes once again Route point when se start a new route.
							{
								partNum = 0;
							}
							// Complex route
							if (i > 0 && PtDataEntries[i - 1].rootIdx != 0)
							{
								partNum += 1;
								PtDataEntries[i - 1].branchNbr = (int)partNum;
							}
							// Complex object

							if (Operators.CompareString(tag, "TaxiwayLetter", false) == 0 && Versioned.IsNumeric(value))
							{
								PtDataEntries[i - 1].taxiwayLetter = Conversions.ToInteger(value);
							}

							if (Operators.CompareString(tag, "RunwayNumber", false) == 0 && Versioned.IsNumeric(value))
							{
								PtDataEntries[i - 1].runwayNumber = Conversions.ToInteger(value);
							}

							if (Operators.CompareString(tag, "RunwaySide", false) == 0 && Versioned.IsNumeric(value))
							{
								PtDataEntries[i - 1].runwaySide = Conversions.ToInteger(value);
							}

							if (Operators.CompareString(tag, "ParkingPointGroup", false) == 0 && Versioned.IsNumeric(value))
							{
								PtDataEntries[i - 1].parkingPointGroup = Conversions.ToInteger(value);
							}

							// CrossingPoint is set by any number greater than zero or by the text
							// "true" in any case. Nothing here ever sets it back to false.
							if (Operators.CompareString(tag, "CrossingPoint", false) == 0)
							{
								if (Versioned.IsNumeric(value) && (Conversions.ToDouble(value) > 0.0))
								{
									PtDataEntries[i - 1].isCrossingPoint = true;
								}
								else if (Operators.CompareString(Strings.LCase(value), "true", false) == 0)
								{
									PtDataEntries[i - 1].isCrossingPoint = true;
								}
							}
						}
					}
				}
			}
			return PtDataEntries;
		}

		// PDX保存
		public bool WriteXmlPDX(F4Structs.PtDataTypeExtended[] PtDataEntriesNew, string fName)
		{
			if (PtDataEntriesNew == null)
			{
				return false;
			}

			// fNameをそのままファイル書き込みすると読み込めないエラーから
			// 一旦ファイル書き込みして、それをコピーすることでエラー回避
			string tempFName = Path.GetDirectoryName(fName) + "\\" + Path.GetFileNameWithoutExtension(fName) + "_Temp.xml";

			// 数値フォーマットを丸め無しでXmlに書き込む
			var numberFormat = new CultureInfo("en-US", false).NumberFormat;
			if (File.Exists(tempFName))
			{
				File.Delete(tempFName);
			}
			if (!File.Exists(tempFName))
			{
				// XmlWritterSettingsで、フォーマットや文字コードを指定できる
				var xmlWriter = XmlWriter.Create(tempFName, new XmlWriterSettings()
				{
					Indent = true,
					IndentChars = "    "
				});
				xmlWriter.WriteStartDocument(); // ドキュメント開始タグ<?xml version=”1.0” encoding=”UTF-8”?>を出力

				// 要素として追加（開始タグ、終了タグ）
				xmlWriter.WriteStartElement("PDRecords"); // 開始タグ（ネスト1）

				int loopTo = PtDataEntriesNew.Length - 1;
				// Num is the array index, so a reader that places records by Num rebuilds the same
				// order.
				for (int i = 0; i <= loopTo; i++) // 1順目:PdCnt–1、配列のindexに合わせるために0スタートにして–1している
				{
					numberFormat.NumberDecimalDigits = 9;

					// PDレコードの番号毎に記録
					xmlWriter.WriteStartElement("PD");
					xmlWriter.WriteAttributeString("Num", Conversions.ToString(i));

					// 数値の丸め回避 Array.ConvertAll(nums, Function(n) Math.Round(n, 3)) の代替処理　num.ToString("F2")で丸めなしで保存できるが、範囲指定・桁数が固定
					numberFormat.NumberDecimalDigits = 3;
					double tmpScale = Math.Pow(10, numberFormat.NumberDecimalDigits); // スケール
					double tmp1 = PtDataEntriesNew[i].xOffset;
					tmp1 *= tmpScale;
					tmp1 = Math.Round(tmp1, MidpointRounding.AwayFromZero); // AwayFromZero:4捨5入
					xmlWriter.WriteElementString("OffsetX", (tmp1 / tmpScale).ToString("F", numberFormat)); // NumberDecimalDigits以下の値が".0"として保存されて丸め誤差が解消されない

					numberFormat.NumberDecimalDigits = 3;
					tmpScale = Math.Pow(10, numberFormat.NumberDecimalDigits);
					double tmp2 = PtDataEntriesNew[i].yOffset;
					tmp2 *= tmpScale;
					tmp2 = Math.Round(tmp2, MidpointRounding.AwayFromZero); // AwayFromZero:4捨5入
					xmlWriter.WriteElementString("OffsetY", (tmp2 / tmpScale).ToString("F", numberFormat));

					numberFormat.NumberDecimalDigits = 3;
					tmpScale = Math.Pow(10, numberFormat.NumberDecimalDigits);
					double tmp3 = PtDataEntriesNew[i].zOffset;
					tmp3 *= tmpScale;
					tmp3 = Math.Round(tmp3, MidpointRounding.AwayFromZero); // AwayFromZero:4捨5入
					xmlWriter.WriteElementString("OffsetZ", (tmp3 / tmpScale).ToString("F", numberFormat));

					// Sizes at or above PT_DEFAULT_SIZE are left out. Readers that default to
					// PT_DEFAULT_SIZE restore them; the streaming reader ReadXmlPDX would read
					// them back as 0.
					if (PtDataEntriesNew[i].maxheight < PT_DEFAULT_SIZE)
					{
						numberFormat.NumberDecimalDigits = 3;
						tmpScale = Math.Pow(10, numberFormat.NumberDecimalDigits);
						double tmp4 = PtDataEntriesNew[i].maxheight;
						tmp4 *= tmpScale;
						tmp4 = Math.Round(tmp4, MidpointRounding.AwayFromZero);
						xmlWriter.WriteElementString("MaxHeight", (tmp4 / tmpScale).ToString("F", numberFormat));
					}

					if (PtDataEntriesNew[i].maxwidth < PT_DEFAULT_SIZE)
					{
						numberFormat.NumberDecimalDigits = 3;
						tmpScale = Math.Pow(10, numberFormat.NumberDecimalDigits);
						double tmp5 = PtDataEntriesNew[i].maxwidth;
						tmp5 *= tmpScale;
						tmp5 = Math.Round(tmp5, MidpointRounding.AwayFromZero);
						xmlWriter.WriteElementString("MaxWidth", (tmp5 / tmpScale).ToString("F", numberFormat));
					}

					if (PtDataEntriesNew[i].maxlength < PT_DEFAULT_SIZE)
					{
						numberFormat.NumberDecimalDigits = 3;
						tmpScale = Math.Pow(10, numberFormat.NumberDecimalDigits);
						double tmp6 = PtDataEntriesNew[i].maxlength;
						tmp6 *= tmpScale;
						tmp6 = Math.Round(tmp6, MidpointRounding.AwayFromZero);
						xmlWriter.WriteElementString("MaxLength", (tmp6 / tmpScale).ToString("F", numberFormat));
					}

					if (0 != PtDataEntriesNew[i].type)
					{
						xmlWriter.WriteElementString("Type", PtDataEntriesNew[i].type.ToString());
					}
					if (0 != PtDataEntriesNew[i].flags)
					{
						xmlWriter.WriteElementString("Flags", PtDataEntriesNew[i].flags.ToString());
					}
					if (0 != PtDataEntriesNew[i].rootIdx)
					{
						xmlWriter.WriteElementString("RootIdx", PtDataEntriesNew[i].rootIdx.ToString());
					}
					if (0 != PtDataEntriesNew[i].branchIdx)
					{
						xmlWriter.WriteElementString("BranchIdx", PtDataEntriesNew[i].branchIdx.ToString());
					}
					// A heading of 360 or more is left out and comes back as the 360 default. A
					// value of exactly 360 therefore round-trips, but a larger one does not.
					if (PtDataEntriesNew[i].heading < 360)
					{
						numberFormat.NumberDecimalDigits = 3;
						tmpScale = Math.Pow(10, numberFormat.NumberDecimalDigits);
						double tmp7 = PtDataEntriesNew[i].heading;
						tmp7 *= tmpScale;
						tmp7 = Math.Round(tmp7, MidpointRounding.AwayFromZero);
						xmlWriter.WriteElementString("Heading", (tmp7 / tmpScale).ToString("F", numberFormat));
					}

					// Complex object
					if (PtDataEntriesNew[i].taxiwayLetter != 0 | PtDataEntriesNew[i].runwayNumber != 0 | PtDataEntriesNew[i].runwaySide != 0)
					{
						xmlWriter.WriteElementString("TaxiwayLetter", PtDataEntriesNew[i].taxiwayLetter.ToString());
						xmlWriter.WriteElementString("RunwayNumber", PtDataEntriesNew[i].runwayNumber.ToString());
						xmlWriter.WriteElementString("RunwaySide", PtDataEntriesNew[i].runwaySide.ToString());
					}
					if (PtDataEntriesNew[i].parkingPointGroup != 0)
					{
						xmlWriter.WriteElementString("ParkingPointGroup", PtDataEntriesNew[i].parkingPointGroup.ToString());
					}

					// Only true is written. A point with no CrossingPoint element reads back as
					// false.
					if (PtDataEntriesNew[i].isCrossingPoint == true)
					{
						xmlWriter.WriteElementString("CrossingPoint", "true");
					}

					xmlWriter.WriteEndElement(); // 閉じタグ(明示的に閉じタグが追加される、これがない場合は先ほど開始タグと同時に自動的に閉じタグが追加される)
				}
				xmlWriter.WriteEndDocument(); // ドキュメント終了
				xmlWriter.Close();

				// XmlWriter.Createでファイルを作成するすると**何故か最終行で改行がされないので、Appendテキストで追加**
				using (StreamWriter sw = File.AppendText(tempFName))
				{
					sw.WriteLine("");
				}
			}
			// The old file is deleted before the copy because File.Copy without overwrite throws
			// when the target exists.
			if (File.Exists(fName))
			{
				File.Delete(fName);
			}
			File.Copy(tempFName, fName);
			if (File.Exists(tempFName))
			{
				File.Delete(tempFName);
			}
			return true;
		}

        // 【NEW:新方式】OCDデータ読み込み用 サブフォルダ（OCDID単位）から各XMLを読み込みマージして返す(パフォーマンス向上：LoadPDX・SavePDXは入出力加算により旧方式より遅いため、LoadPDXNewとして新規追加)
        public F4Structs.PtDataTypeExtended[] ReadXmlSeparatePDXNew(string NewDirPath)
		{
			if (!Directory.Exists(NewDirPath))
				return null;

			// 全データ格納用
			var PtDataEntriesList = new List<F4Structs.PtDataTypeExtended> { };

            // partNum is not reset between files, so branch numbering carries on across
            // objectives, just as it does in ReadXmlSeparatePDXOrg.
            int partNum = 0;

			// サブディレクトリを列挙（OCD{OCDID}）
			var SubDirList = new DirectoryInfo(NewDirPath).GetDirectories();

			for (int d = 0; d < SubDirList.Length; d++)
			{
				// XMLファイルは同名のPDXファイルを参照
				string pdxFileName = SubDirList[d].Name.Replace("OCD", "PDX");
				string thisFilePath = Path.Combine(SubDirList[d].FullName, pdxFileName + ".xml");
				// Folders without the matching file add no entries and do not move the offset.
				if (!File.Exists(thisFilePath)) continue;

                // 現在までの完成済みの要素数
                int LoadStartIndex = PtDataEntriesList.Count;
                // XmlReaderで順次読み込む
                using (XmlReader xmlReader = XmlReader.Create(thisFilePath))
				{
					while (xmlReader.Read())
					{
						if (!xmlReader.IsStartElement("PD"))
                            continue;

                        // PDレコードの先頭に到達したらNum属性から現在のインデックスを取得
                        int num = Conversions.ToInteger(xmlReader.GetAttribute("Num"));

                        // 巨大な固定長配列のResizeはパフォーマンスが大幅に低下するメモリ再確保を繰り返すため廃止
                        int currentIndex = LoadStartIndex + num;
                        // Every index up to currentIndex is filled with default records. Gaps in
                        // Num are left as defaults, and a duplicate Num overwrites an earlier
                        // slot.
                        while (PtDataEntriesList.Count <= currentIndex)
						{
							var PtData = default(F4Structs.PtDataTypeExtended);
							PtData.maxheight = PT_DEFAULT_SIZE;
							PtData.maxwidth = PT_DEFAULT_SIZE;
							PtData.maxlength = PT_DEFAULT_SIZE;
							PtData.heading = 360f;
							PtDataEntriesList.Add(PtData);
						}

						// PDブロック内の要素を読み込む
						bool contentRead = false;
						while (contentRead || xmlReader.Read())
						{
							contentRead = false;
							// PDタグの閉じタグに達したらブロック終了
							if (xmlReader.NodeType == XmlNodeType.EndElement && xmlReader.Name == "PD")
							{
								break;
							}

							// 要素ノードでなければ読み飛ばし
							if (xmlReader.NodeType != XmlNodeType.Element)
								continue;

							string tag = xmlReader.Name;
							// ReadElementContentAsString moves past the element's end tag onto the
							// next node, so the next pass starts there without another Read. Nested
							// elements inside a field would throw here.
							string value = xmlReader.ReadElementContentAsString();
							contentRead = true;

							// List方式のため、要素ごとにコピー→更新→戻しの流れで直接更新
							var element = PtDataEntriesList[currentIndex];
							if (tag == "OffsetX" && Versioned.IsNumeric(value)) element.xOffset = Conversions.ToSingle(value);
							else if (tag == "OffsetY" && Versioned.IsNumeric(value)) element.yOffset = Conversions.ToSingle(value);
							else if (tag == "OffsetZ" && Versioned.IsNumeric(value)) element.zOffset = Conversions.ToSingle(value);
							else if (tag == "MaxHeight" && Versioned.IsNumeric(value)) element.maxheight = Conversions.ToSingle(value);
							else if (tag == "MaxWidth" && Versioned.IsNumeric(value)) element.maxwidth = Conversions.ToSingle(value);
							else if (tag == "MaxLength" && Versioned.IsNumeric(value)) element.maxlength = Conversions.ToSingle(value);
							else if (tag == "Type" && Versioned.IsNumeric(value)) element.type = Conversions.ToByte(value);
							else if (tag == "Flags" && Versioned.IsNumeric(value)) element.flags = (byte)Conversions.ToByte(value);
							else if (tag == "RootIdx" && Versioned.IsNumeric(value)) element.rootIdx = Conversions.ToByte(value);
							else if (tag == "BranchIdx" && Versioned.IsNumeric(value)) element.branchIdx = Conversions.ToByte(value);
							else if (tag == "Heading" && Versioned.IsNumeric(value)) element.heading = Conversions.ToSingle(value);
							else if (tag == "TaxiwayLetter" && Versioned.IsNumeric(value)) element.taxiwayLetter = Conversions.ToInteger(value);
							else if (tag == "RunwayNumber" && Versioned.IsNumeric(value)) element.runwayNumber = Conversions.ToInteger(value);
							else if (tag == "RunwaySide" && Versioned.IsNumeric(value)) element.runwaySide = Conversions.ToInteger(value);
							else if (tag == "ParkingPointGroup" && Versioned.IsNumeric(value)) element.parkingPointGroup = Conversions.ToInteger(value);
							else if (tag == "CrossingPoint")
							{
								if (Versioned.IsNumeric(value) && Conversions.ToDouble(value) > 0) element.isCrossingPoint = true;
								else if (Strings.LCase(value) == "true") element.isCrossingPoint = true;
							}
                            // This runs once for each child field, in the same order as the other
                            // readers, so that branchNbr matches theirs.
                            if ((element.flags & 0x2) > 0) // Complex route point becomes once again Route point when se start a new route.
                            {
                                partNum = 0;
                            }
                            // Complex route
                            if (element.rootIdx != 0)
                            {
                                partNum += 1;
                                element.branchNbr = (int)partNum;
                            }
							PtDataEntriesList[currentIndex] = element;
						}
					}
				}

			}

            return PtDataEntriesList.ToArray();
		}

        // 【NEW+CHECK】新旧比較用ロード（旧方式と新方式の結果を一致比較しエラー検出）
        public F4Structs.PtDataTypeExtended[] LoadPDXNew(string DefaultDir, string fName, ref bool ReadXml, int DataReadMode)
        {
            System.Threading.Thread.CurrentThread.CurrentCulture = new CultureInfo("en-US");
            System.Threading.Thread.CurrentThread.CurrentCulture.NumberFormat.NumberDecimalSeparator = ".";

            string newDirPath = Path.GetDirectoryName(fName) + "\\ObjectiveRelatedData";

            if (ReadXml)
            {
                // 【NEW】新方式処理（サブフォルダの各XMLを個別に読み込むのが新方式、各XMLをまとめて読むのが旧方式）
                if (DataReadMode == 0)
                {
                    F4Structs.PtDataTypeExtended[] newPtDataEntries = ReadXmlSeparatePDXNew(newDirPath);

                    if (newPtDataEntries != null)
                    {
                        return newPtDataEntries;
                    }
                }

                if (File.Exists(fName))
                {
                    return this.ReadXmlPDX_DOM(fName);
                }

                string checkFile = Strings.LCase(fName).Replace("falcon4_pdx.xml", "falcon4.pdx");
                if (File.Exists(checkFile)) { ReadXml = false; return ReadPtTableExtended(checkFile); }

                string defaultFile = DefaultDir + @"falcon4_pdx.xml";
                if (File.Exists(defaultFile))
                {
                    return this.ReadXmlPDX_DOM(defaultFile);
                }

                checkFile = Strings.LCase(defaultFile).Replace("falcon4_pdx.xml", "falcon4.pdx");
                if (File.Exists(checkFile)) { ReadXml = false; return ReadPtTableExtended(checkFile); }
            }
            else if (File.Exists(fName))
            {
                return ReadPtTableExtended(fName);
            }
            else
            {
                string defaultFile = DefaultDir + @"falcon4.pdx";
                if (File.Exists(defaultFile)) return ReadPtTableExtended(defaultFile);
            }

            return null;
        }

        // 【CHECK】新方式ReadXmlSeparatePDXNewの結果を旧方式ReadXmlSeparatePDXOrgと比較して差異を検出する
        public bool CheckReadXmlSeparatePDXNew(string NewDirPath, out string differences)
        {
            // 既存旧方式
            F4Structs.PtDataTypeExtended[] orgResult = ReadXmlSeparatePDXOrg(NewDirPath);
            // 新方式
            F4Structs.PtDataTypeExtended[] newResult = ReadXmlSeparatePDXNew(NewDirPath);

            var diffs = new List<string>();

            if (orgResult == null || newResult == null)
            {
                differences = (orgResult == null && newResult == null) ? string.Empty : "One result is null.";
                return (orgResult == null && newResult == null);
            }

            // A length mismatch is recorded, but the common prefix is still compared, so one run
            // reports both kinds of difference.
            if (orgResult.Length != newResult.Length)
                diffs.Add($"Length differs: original={orgResult.Length}, new={newResult.Length}");

            // 比較可能な要素数で確認（ファイルサイズを微妙に変更させて上限に満たさず読み込みが行われなかった場合のチェック）
            int minLen = Math.Min(orgResult.Length, newResult.Length);
            for (int i = 0; i < minLen; i++)
            {
                var o = orgResult[i];
                var n = newResult[i];
                // Floats are compared with exact equality, so a NaN in either result always counts
                // as a difference.
                if (o.xOffset != n.xOffset ||
                    o.yOffset != n.yOffset ||
                    o.zOffset != n.zOffset ||
                    o.maxheight != n.maxheight ||
                    o.maxwidth != n.maxwidth ||
                    o.maxlength != n.maxlength ||
                    o.type != n.type ||
                    o.flags != n.flags ||
                    o.rootIdx != n.rootIdx ||
                    o.branchIdx != n.branchIdx ||
                    o.heading != n.heading ||
                    o.branchNbr != n.branchNbr ||
                    o.taxiwayLetter != n.taxiwayLetter ||
                    o.runwayNumber != n.runwayNumber ||
                    o.runwaySide != n.runwaySide ||
                    o.parkingPointGroup != n.parkingPointGroup ||
                    o.isCrossingPoint != n.isCrossingPoint)
                {
                    diffs.Add($"Entry {i} differs.");
                }
            }

            differences = string.Join(Environment.NewLine, diffs);
            return diffs.Count == 0;
        }

        // 【CHECK+VERIFY】新旧両方のLoadPDX関数相当を実行して出力を照合する
        public bool CheckLoadPDXNew(string DefaultDir, string fName, bool ReadXml, int DataReadMode, out string differences)
        {
            // 読み込み用
            bool orgReadXmlMode = ReadXml;
            bool newReadXmlMode = ReadXml;

            F4Structs.PtDataTypeExtended[] orgResult = LoadPDX(DefaultDir, fName, ref orgReadXmlMode, DataReadMode);
            F4Structs.PtDataTypeExtended[] newResult = LoadPDXNew(DefaultDir, fName, ref newReadXmlMode, DataReadMode);
            bool ok = ComparePtDataEntries(orgResult, newResult, out differences);
            // A ReadXml mismatch is reported only when the data itself matched, and it replaces
            // the differences text.
            if (ok && orgReadXmlMode != newReadXmlMode)
            {
                differences = $"ReadXml state differs: original={orgReadXmlMode}, new={newReadXmlMode}";
                return false;
            }
            return ok;
        }

        /// <summary>
        /// Uses the same comparison rules as CheckReadXmlSeparatePDXNew: null against null is a
        /// match, null against a value is not, and fields are compared exactly.
        /// </summary>
        private bool ComparePtDataEntries(F4Structs.PtDataTypeExtended[] original, F4Structs.PtDataTypeExtended[] optimized, out string differences)
        {
            var diffs = new List<string>();
            int i;

            if (original == null || optimized == null)
            {
                differences = (original == null && optimized == null) ? string.Empty : "One result is null.";
                return original == null && optimized == null;
            }

            if (original.Length != optimized.Length)
                diffs.Add($"Length differs: original={original.Length}, new={optimized.Length}");

            // 比較可能な要素数で確認（ファイルサイズを微妙に変更させて上限に満たさず読み込みが行われなかった場合のチェック）
            int minLen = Math.Min(original.Length, optimized.Length);
            for (i = 0; i < minLen; i++)
            {
                var o = original[i];
                var n = optimized[i];
                if (o.xOffset != n.xOffset ||
                    o.yOffset != n.yOffset ||
                    o.zOffset != n.zOffset ||
                    o.maxheight != n.maxheight ||
                    o.maxwidth != n.maxwidth ||
                    o.maxlength != n.maxlength ||
                    o.type != n.type ||
                    o.flags != n.flags ||
                    o.rootIdx != n.rootIdx ||
                    o.branchIdx != n.branchIdx ||
                    o.heading != n.heading ||
                    o.branchNbr != n.branchNbr ||
                    o.taxiwayLetter != n.taxiwayLetter ||
                    o.runwayNumber != n.runwayNumber ||
                    o.runwaySide != n.runwaySide ||
                    o.parkingPointGroup != n.parkingPointGroup ||
                    o.isCrossingPoint != n.isCrossingPoint)
                {
                    diffs.Add($"Entry {i} differs.");
                }
            }

            differences = string.Join(Environment.NewLine, diffs);
            return diffs.Count == 0;
        }

        // 【単純に読み込みのみテスト用】OCDデータ読み込み用 サブフォルダ（OCDID単位）から各XMLを読み込みマージして返す
        public F4Structs.PtDataTypeExtended[] ReadXmlSeparatePDXOrg(string NewDirPath)
		{
			if (!Directory.Exists(NewDirPath))
				return null;

			// 全データ格納用
			var PtDataEntries = new F4Structs.PtDataTypeExtended[] { };

			int partNum = 0;
			var nowTime = DateTime.Now;

			// サブディレクトリを列挙（OCD{OCDID}）
			var SubDirList = new DirectoryInfo(NewDirPath).GetDirectories();
			for (int d = 0; d < SubDirList.Length; d++)
			{
				// XMLファイルは同名で.xml拡張子
				string pdxFileName = SubDirList[d].Name.ToString();
				pdxFileName = pdxFileName.Replace("OCD", "PDX"); // OCDの代わりにPDXをファイル名に適用
				string thisFilePath = SubDirList[d].FullName + "\\" + pdxFileName + ".xml";
				if (!File.Exists(thisFilePath))
					continue;

				// DOM方式で読み込む
				var xmlDoc = new XmlDocument();
				xmlDoc.Load(thisFilePath);
				XmlNodeList PDRecords = xmlDoc.SelectNodes("/PDRecords/PD");
				int count = PDRecords.Count;

				// 配列拡張準備
				int currentIndex = PtDataEntries.Length;
				Array.Resize(ref PtDataEntries, currentIndex + count);

				// 各PD要素を解析
				foreach (XmlNode thisPD in PDRecords)
				{
					int tmpNum = Conversions.ToInteger(thisPD.Attributes.GetNamedItem("Num").Value);
					int idx = currentIndex + tmpNum;

					// 初期化
					PtDataEntries[idx].xOffset = 0f;
					PtDataEntries[idx].yOffset = 0f;
					PtDataEntries[idx].zOffset = 0f;
					PtDataEntries[idx].maxheight = PT_DEFAULT_SIZE;
					PtDataEntries[idx].maxwidth = PT_DEFAULT_SIZE;
					PtDataEntries[idx].maxlength = PT_DEFAULT_SIZE;
					PtDataEntries[idx].type = 0;
					PtDataEntries[idx].flags = 0;
					PtDataEntries[idx].rootIdx = 0;
					PtDataEntries[idx].branchIdx = 0;
					PtDataEntries[idx].heading = 360f;

					foreach (XmlNode child in thisPD.ChildNodes)
					{
						if (Operators.CompareString(child.Name, "OffsetX", false) == 0)
						{
							string txt = child.InnerText;
							if (Versioned.IsNumeric(txt))
								PtDataEntries[idx].xOffset = Conversions.ToSingle(txt);
						}
						else if (Operators.CompareString(child.Name, "OffsetY", false) == 0)
						{
							string txt = child.InnerText;
							if (Versioned.IsNumeric(txt))
								PtDataEntries[idx].yOffset = Conversions.ToSingle(txt);
						}
						else if (Operators.CompareString(child.Name, "OffsetZ", false) == 0)
						{
							string txt = child.InnerText;
							if (Versioned.IsNumeric(txt))
								PtDataEntries[idx].zOffset = Conversions.ToSingle(txt);
						}
						else if (Operators.CompareString(child.Name, "MaxHeight", false) == 0)
						{
							string txt = child.InnerText;
							if (Versioned.IsNumeric(txt))
								PtDataEntries[idx].maxheight = Conversions.ToSingle(txt);
						}
						else if (Operators.CompareString(child.Name, "MaxWidth", false) == 0)
						{
							string txt = child.InnerText;
							if (Versioned.IsNumeric(txt))
								PtDataEntries[idx].maxwidth = Conversions.ToSingle(txt);
						}
						else if (Operators.CompareString(child.Name, "MaxLength", false) == 0)
						{
							string txt = child.InnerText;
							if (Versioned.IsNumeric(txt))
								PtDataEntries[idx].maxlength = Conversions.ToSingle(txt);
						}
						else if (Operators.CompareString(child.Name, "Type", false) == 0)
						{
							string txt = child.InnerText;
							if (Versioned.IsNumeric(txt))
								PtDataEntries[idx].type = Conversions.ToByte(txt);
						}
						else if (Operators.CompareString(child.Name, "Flags", false) == 0)
						{
							string txt = child.InnerText;
							if (Versioned.IsNumeric(txt))
								PtDataEntries[idx].flags = (byte)Conversions.ToByte(txt);
						}
						else if (Operators.CompareString(child.Name, "RootIdx", false) == 0)
						{
							string txt = child.InnerText;
							if (Versioned.IsNumeric(txt))
								PtDataEntries[idx].rootIdx = Conversions.ToByte(txt);
						}
						else if (Operators.CompareString(child.Name, "BranchIdx", false) == 0)
						{
							string txt = child.InnerText;
							if (Versioned.IsNumeric(txt))
								PtDataEntries[idx].branchIdx = Conversions.ToByte(txt);
						}
						else if (Operators.CompareString(child.Name, "Heading", false) == 0)
						{
							string txt = child.InnerText;
							if (Versioned.IsNumeric(txt))
								PtDataEntries[idx].heading = Conversions.ToSingle(txt);
						}

						// ルートノードが終了したので改めて1から番号を付ける
						if ((PtDataEntries[idx].flags & 0x2) > 0) // Complex route point becomes once again Route point when se start a new route.
						{
							partNum = 0;
						}
						
						// Complex route
						if (PtDataEntries[idx].rootIdx != 0)
						{
							partNum += 1;
							PtDataEntries[idx].branchNbr = (int)partNum;
						}

						// Complex object
						if (Operators.CompareString(child.Name, "TaxiwayLetter", false) == 0)
						{
							string txt = child.InnerText;
							if (Versioned.IsNumeric(txt))
								PtDataEntries[idx].taxiwayLetter = Conversions.ToInteger(txt);
						}
						else if (Operators.CompareString(child.Name, "RunwayNumber", false) == 0)
						{
							string txt = child.InnerText;
							if (Versioned.IsNumeric(txt))
								PtDataEntries[idx].runwayNumber = Conversions.ToInteger(txt);
						}
						else if (Operators.CompareString(child.Name, "RunwaySide", false) == 0)
						{
							string txt = child.InnerText;
							if (Versioned.IsNumeric(txt))
								PtDataEntries[idx].runwaySide = Conversions.ToInteger(txt);
						}
						else if (Operators.CompareString(child.Name, "ParkingPointGroup", false) == 0)
						{
							string txt = child.InnerText;
							if (Versioned.IsNumeric(txt))
								PtDataEntries[idx].parkingPointGroup = Conversions.ToInteger(txt);
						}
						else if (Operators.CompareString(child.Name, "CrossingPoint", false) == 0)
						{
							string txt = child.InnerText;
							if (Versioned.IsNumeric(txt))
							{
								if (Conversions.ToDouble(txt) > 0)
									PtDataEntries[idx].isCrossingPoint = true;
							}
							else if (Operators.CompareString(Strings.LCase(txt), "true", false) == 0)
							{
								PtDataEntries[idx].isCrossingPoint = true;
							}
						}
					}
				}
			}

			return PtDataEntries;
		}

		// 隔離フォルダ対応用参照用
		public F4Structs.ItemCountVec[] ReadXmlPdxItemCount(string NewDirPath)
		{
			if (!Directory.Exists(NewDirPath))
				return null;

			// 全データ格納用
			var ItemCountList = new F4Structs.ItemCountVec[] { };

			// サブディレクトリを列挙（OCD{OCDID}）
			var SubDirList = new DirectoryInfo(NewDirPath).GetDirectories();
			// The array has one slot per subfolder. A folder with no matching file keeps First and
			// Count at 0 and does not move pdCount, which keeps the offsets in line with the merge
			// readers.
			Array.Resize(ref ItemCountList, SubDirList.Length);

			int pdCount = 0; // PDXタグ先頭のPDのインデックスを一応保持
			for (int d = 0; d < SubDirList.Length; d++)
			{
				// XMLファイルは同名で.xml拡張子
				string pdxFileName = SubDirList[d].Name.ToString();
				pdxFileName = pdxFileName.Replace("OCD", "PDX"); // OCDの代わりにPDXをファイル名に適用
				string thisFilePath = SubDirList[d].FullName + "\\" + pdxFileName + ".xml";
				if (!File.Exists(thisFilePath))
					continue;

				// DOM方式で読み込む
				var xmlDoc = new XmlDocument();
				xmlDoc.Load(thisFilePath);
				XmlNodeList PDRecords = xmlDoc.SelectNodes("/PDRecords/PD");
				int count = PDRecords.Count;

				// start はファイルの先頭に付与するインデックス
				ItemCountList[d].First = pdCount;
				// count は個別ファイルのアイテム数
				ItemCountList[d].Count = count;
				pdCount += count;
				
			}

			return ItemCountList;
		}

	}
}
