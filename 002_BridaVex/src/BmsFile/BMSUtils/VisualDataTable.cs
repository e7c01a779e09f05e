using System;
using System.Globalization;
using System.IO;
using System.Threading;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;

using System.Xml;

namespace BridaVex.BmsFile.BMSUtils
{
	public class VisualDataTable
	{
		/// <summary>
		/// Returns null when neither the requested file nor the default file exists. ReadXml is set
		/// to false whenever a binary file was loaded instead of XML.
		/// </summary>
		public F4Structs.VisualDataType[] LoadVSD(string DefaultDir,string fName, ref bool ReadXml)
		{
			Thread.CurrentThread.CurrentCulture = new CultureInfo("en-US");
			Thread.CurrentThread.CurrentCulture.NumberFormat.NumberDecimalSeparator = ".";
			VisualDataTable VisualDataTable = new VisualDataTable();

			F4Structs.VisualDataType[] result = null;
			if (ReadXml)
			{
				if (File.Exists(fName))
				{
					result = VisualDataTable.ReadXmlVSD(fName);
				}
				else
				{
					// Replace is case-sensitive, so the path is lowercased first to make the XML
					// file name match.
					fName = Strings.LCase(fName);
					fName = fName.Replace("falcon4_vsd.xml", "falcon4.vsd");
					if (File.Exists(fName))
					{
						result = VisualDataTable.ReadVisualTable(fName);
						// This tells the caller the binary file was loaded, so a later SaveVSD
						// with the same flag writes binary rather than XML.
						ReadXml = false;
					}
					else
					{
						// DefaultDir is concatenated directly, so it must end with a path
						// separator.
						fName = DefaultDir + "falcon4_vsd.xml";
						if (File.Exists(fName))
						{
							result = VisualDataTable.ReadXmlVSD(fName);
						}
						else
						{
							fName = Strings.LCase(fName);
							fName = fName.Replace("falcon4_vsd.xml", "falcon4.vsd");
							if (File.Exists(fName))
							{
								result = VisualDataTable.ReadVisualTable(fName);
								ReadXml = false;
							}
						}
					}
				}
			}
			else if (File.Exists(fName))
			{
				result = VisualDataTable.ReadVisualTable(fName);
			}
			else
			{
				fName = DefaultDir + "falcon4.vsd";
				if (File.Exists(fName))
				{
					result = VisualDataTable.ReadVisualTable(fName);
				}
			}
			return result;
		}
		public bool SaveVSD(F4Structs.VisualDataType[] VisualDataTable, string fName, ref bool ReadXml)
		{
			bool flag = false;
			bool result;
			// A null table returns false without touching any file.
			if (Information.IsNothing(VisualDataTable))
			{
				result = false;
			}
			else
			{
				VisualDataTable @this = new VisualDataTable();
				if (ReadXml)
				{
					// Exceptions from the XML writer propagate to the caller. Only the binary
					// write below is wrapped in a catch.
					flag = @this.WriteXmlVSD(VisualDataTable, fName);
				}
				else
				{
					byte[] buffer = new byte[1];
					buffer = @this.WriteFalconVSD(VisualDataTable);
					try
					{
						using (FileStream fileStream = new FileStream(fName, FileMode.Create))
						{
							fileStream.Write(buffer, 0, buffer.Length);
							fileStream.Close();
							flag = true;
						}
					}
					catch (Exception expr_C1)
					{
						ProjectData.SetProjectError(expr_C1);
						flag = false;
						ProjectData.ClearProjectError();
					}
				}
				result = flag;
			}
			return result;
		}
		public F4Structs.VisualDataType CopyVisualDataType(ref F4Structs.VisualDataType src)
		{
			F4Structs.VisualDataType result = default(F4Structs.VisualDataType);
			result.bottom = src.bottom;
			result.left = src.left;
			result.Name = src.Name;
			result.nominalRange = src.nominalRange;
			result.right = src.right;
			result.top = src.top;
			return result;
		}
		public F4Structs.VisualDataType[] ReadVisualTable(string VisualTableFilePath)
		{
			F4Structs.VisualDataType[] array;
			if (!File.Exists(VisualTableFilePath))
			{
				F4Structs.VisualDataType[] array2 = null;
				array = array2;
			}
			else
			{
				FileStream fileStream = new FileStream(VisualTableFilePath, FileMode.Open, FileAccess.Read);
				byte[] array3 = new byte[(int)(fileStream.Length + 1L)];
				fileStream.Read(array3, 0, (int)fileStream.Length);
				fileStream.Close();
				int num = 0;
				// The binary layout is a two-byte record count followed by 20 bytes per record:
				// range, top, bottom, left, right as four-byte floats. Names are not stored. For
				// example, 3 records take 2 + 3 * 20 = 62 bytes.
				short num2 = BitConverter.ToInt16(array3, num);
				num += 2;
				F4Structs.VisualDataType[] array4 = new F4Structs.VisualDataType[(int)(num2 - 1) + 1];
				int num3 = num2 - 1;
				for (int i = 0; i <= num3; i++)
				{
					F4Structs.VisualDataType visualDataType = default(F4Structs.VisualDataType);

					visualDataType.nominalRange = BitConverter.ToSingle(array3, num);
					num += 4;
					visualDataType.top = BitConverter.ToSingle(array3, num);
					num += 4;
					visualDataType.bottom = BitConverter.ToSingle(array3, num);
					num += 4;
					visualDataType.left = BitConverter.ToSingle(array3, num);
					num += 4;
					visualDataType.right = BitConverter.ToSingle(array3, num);
					num += 4;
					array4[i] = visualDataType;
				}
				array = array4;
			}
			return array;
		}

		public byte[] WriteFalconVSD(F4Structs.VisualDataType[] VSD)
		{
			byte[] array = new byte[1];
			int num = 0;
			// BitConverter.GetBytes(int) yields four bytes, but only the first two are kept so the
			// count matches the Int16 that ReadVisualTable reads. On a little-endian machine these
			// are the low bytes, so counts above 32767 do not round-trip.
			Array array2 = BitConverter.GetBytes(VSD.Length);
			Array.Resize<byte>(ref array, 2);
			Array.Copy(array2, 0, array, num, 2);
			num += 2;
			int num2 = VSD.Length - 1;
			for (int i = 0; i <= num2; i++)
			{
				byte[] array3 = WriteVSD(VSD[i]);
				Array.Resize<byte>(ref array, array.Length + array3.Length);
				Array.Copy(array3, 0, array, num, array3.Length);
				num += array3.Length;
			}
			return array;
		}

		/// <summary>
		/// Field order must match ReadVisualTable exactly. Each record is always 20 bytes.
		/// </summary>
		private byte[] WriteVSD(F4Structs.VisualDataType VSD)
		{
			byte[] array = new byte[1];
			int num = 0;
			Array array2 = BitConverter.GetBytes(VSD.nominalRange);
			Array.Resize<byte>(ref array, 4);
			Array.Copy(array2, 0, array, num, 4);
			num += 4;
			Array array3 = BitConverter.GetBytes(VSD.top);
			Array.Resize<byte>(ref array, array.Length + 4);
			Array.Copy(array3, 0, array, num, 4);
			num += 4;
			Array array4 = BitConverter.GetBytes(VSD.bottom);
			Array.Resize<byte>(ref array, array.Length + 4);
			Array.Copy(array4, 0, array, num, 4);
			num += 4;
			Array array5 = BitConverter.GetBytes(VSD.left);
			Array.Resize<byte>(ref array, array.Length + 4);
			Array.Copy(array5, 0, array, num, 4);
			num += 4;
			Array array6 = BitConverter.GetBytes(VSD.right);
			Array.Resize<byte>(ref array, array.Length + 4);
			Array.Copy(array6, 0, array, num, 4);
			num += 4;
			return array;
		}

		public F4Structs.VisualDataType[] ReadXmlVSD(string VisualTableFilePath)
		{
			F4Structs.VisualDataType[] array;
			if (!File.Exists(VisualTableFilePath))
			{
				F4Structs.VisualDataType[] array2 = null;
				array = array2;
			}
			else
			{
				F4Structs.VisualDataType[] array3 = new F4Structs.VisualDataType[0];
				// Converts degrees to radians and nautical miles to internal range units. For
				// example, 30 degrees becomes 0.5236 and 10 nm becomes 60762.11.
				float num = 0.01745329f;
				float num2 = 6076.211f;
				checked
				{
					using (XmlReader xmlReader = XmlReader.Create(VisualTableFilePath))
					{
						int num3 = 0;
						while (xmlReader.Read())
						{
							// Each VSD start element opens a new record with a default name of
							// "Visual n". Field elements are assigned to the most recently opened
							// record, so a field before the first VSD element indexes -1 and
							// throws.
							if (xmlReader.IsStartElement() && Operators.CompareString(xmlReader.Name, "VSDRecords", false) != 0 && Operators.CompareString(xmlReader.Name, "VSD", false) == 0)
							{
								string attribute = xmlReader.GetAttribute("Num");
								num3++;
								Array.Resize<F4Structs.VisualDataType>(ref array3, num3);
								array3[num3 - 1].Name = "Visual " + Conversions.ToString(num3 - 1);
							}
							if (xmlReader.NodeType == XmlNodeType.Element)
							{
								string name = xmlReader.Name;
								// This step moves onto the child node. A value that is empty or
								// contains a newline, such as indentation between elements, is
								// treated as "".
								xmlReader.Read();
								string text = (!(!string.IsNullOrEmpty(xmlReader.Value) && !xmlReader.Value.Contains(Environment.NewLine))) ? "" : xmlReader.Value;
								if (Operators.CompareString(name, "Name", false) == 0)
								{
									array3[num3 - 1].Name = text;
								}
								// A non-numeric value leaves the field unchanged, which is 0 for a
								// new record.
								if (Operators.CompareString(name, "DetectionRange", false) == 0 && Versioned.IsNumeric(text))
								{
									array3[num3 - 1].nominalRange = (float)(Conversions.ToDouble(text) * num2);
								}
								if (Operators.CompareString(name, "ScanAngleTop", false) == 0 && Versioned.IsNumeric(text))
								{
									array3[num3 - 1].top = (float)(Conversions.ToDouble(text) * (double)num);
								}
								if (Operators.CompareString(name, "ScanAngleBottom", false) == 0 && Versioned.IsNumeric(text))
								{
									array3[num3 - 1].bottom = (float)(Conversions.ToDouble(text) * (double)num);
								}
								if (Operators.CompareString(name, "ScanAngleLeft", false) == 0 && Versioned.IsNumeric(text))
								{
									array3[num3 - 1].left = (float)(Conversions.ToDouble(text) * (double)num);
								}
								if (Operators.CompareString(name, "ScanAngleRight", false) == 0 && Versioned.IsNumeric(text))
								{
									array3[num3 - 1].right = (float)(Conversions.ToDouble(text) * (double)num);
								}
							}
						}
					}
					array = array3;
				}
			}
			return array;
		}

		/// <summary>
		/// Every VSD element writes into one struct, so later records overwrite earlier fields. A
		/// missing file returns default values with a null Name.
		/// </summary>
		public F4Structs.VisualDataType ReadXmlVSD_Single(string VisualFilePath)
		{
			F4Structs.VisualDataType result;
			if (!File.Exists(VisualFilePath))
			{
				result = default(F4Structs.VisualDataType);
			}
			else
			{
				float num = 0.01745329f;
				float num2 = 6076.211f;
				F4Structs.VisualDataType visualDataType = new F4Structs.VisualDataType
				{
					Name = "",
					nominalRange = 0f,
					bottom = 0f,
					top = 0f,
					left = 0f,
					right = 0f
				};
				checked
				{
					using (XmlReader xmlReader = XmlReader.Create(VisualFilePath))
					{
						while (xmlReader.Read())
						{
							if (xmlReader.IsStartElement() && Operators.CompareString(xmlReader.Name, "VSDRecords", false) != 0 && Operators.CompareString(xmlReader.Name, "VSD", false) == 0)
							{
								string attribute = xmlReader.GetAttribute("Num");
								int num3 = 0;
								num3++;
							}
							if (xmlReader.NodeType == XmlNodeType.Element)
							{
								string name = xmlReader.Name;
								xmlReader.Read();
								string text = (!(!string.IsNullOrEmpty(xmlReader.Value) && !xmlReader.Value.Contains(Environment.NewLine))) ? "" : xmlReader.Value;
								if (Operators.CompareString(name, "Name", false) == 0)
								{
									visualDataType.Name = text;
								}
								if (Operators.CompareString(name, "DetectionRange", false) == 0 && Versioned.IsNumeric(text))
								{
									visualDataType.nominalRange = (float)(Conversions.ToDouble(text) * num2);
								}
								if (Operators.CompareString(name, "ScanAngleTop", false) == 0 && Versioned.IsNumeric(text))
								{
									visualDataType.top = (float)(Conversions.ToDouble(text) * (double)num);
								}
								if (Operators.CompareString(name, "ScanAngleBottom", false) == 0 && Versioned.IsNumeric(text))
								{
									visualDataType.bottom = (float)(Conversions.ToDouble(text) * (double)num);
								}
								if (Operators.CompareString(name, "ScanAngleLeft", false) == 0 && Versioned.IsNumeric(text))
								{
									visualDataType.left = (float)(Conversions.ToDouble(text) * (double)num);
								}
								if (Operators.CompareString(name, "ScanAngleRight", false) == 0 && Versioned.IsNumeric(text))
								{
									visualDataType.right = (float)(Conversions.ToDouble(text) * (double)num);
								}
							}
						}
					}
					result = visualDataType;
				}
			}
			return result;
		}
		public bool WriteXmlVSD(F4Structs.VisualDataType[] VisualDataTable, string fName)
		{
			bool result;
			if (VisualDataTable == null)
			{
				result = false;
			}
			else
			{
				if (File.Exists(fName))
				{
					File.Delete(fName);
				}
				// These are the inverse factors of the reader's. For example, 60762.11 / 6076.211
				// = 10.0, which is written as "10.0". The round trip is therefore only exact to
				// one decimal.
				float num = 57.29578f;
				float num2 = 1f / 6076.211f;
				checked
				{
					if (!File.Exists(fName))
					{
						XmlWriter xmlWriter = XmlWriter.Create(fName, new XmlWriterSettings
						{
							Indent = true,
							IndentChars = "    "
						});
						// useUserOverride is false, so user settings cannot change the decimal
						// separator.
						NumberFormatInfo numberFormat = new CultureInfo("en-US", false).NumberFormat;
						XmlWriter xmlWriter2 = xmlWriter;
						xmlWriter2.WriteStartDocument();
						xmlWriter2.WriteStartElement("VSDRecords");
						int num3 = VisualDataTable.Length - 1;
						for (int i = 0; i <= num3; i++)
						{
							xmlWriter2.WriteStartElement("VSD");
							xmlWriter2.WriteAttributeString("Num", Conversions.ToString(i));
							xmlWriter2.WriteElementString("Name", VisualDataTable[i].Name);
							numberFormat.NumberDecimalDigits = 1;
                            // Scaling by 10, rounding away from zero and dividing back gives one
                            // decimal place. For example, 0.5236 rad gives 30.0001 degrees, then
                            // 300.001, then 300, written as "30.0". The "F" format takes its digit
                            // count from NumberDecimalDigits.
                            double power = System.Math.Pow(10.0, (double)numberFormat.NumberDecimalDigits);
                            double num4 = VisualDataTable[i].nominalRange;
                            num4 *= num2;
                            num4 *= power;
							num4 = System.Math.Round(num4, MidpointRounding.AwayFromZero);
							xmlWriter2.WriteElementString("DetectionRange", (num4 / power).ToString("F", numberFormat));
							numberFormat.NumberDecimalDigits = 1;

                            power = System.Math.Pow(10.0, (double)numberFormat.NumberDecimalDigits);
                            num4 = VisualDataTable[i].top;
                            num4 *= num;
                            num4 *= power;
                            num4 = System.Math.Round(num4, MidpointRounding.AwayFromZero);
                            xmlWriter2.WriteElementString("ScanAngleTop", (num4/power).ToString("F", numberFormat));

							numberFormat.NumberDecimalDigits = 1;
							power = System.Math.Pow(10.0, (double)numberFormat.NumberDecimalDigits);
                            num4 = VisualDataTable[i].bottom;
                            num4 *= num;
                            num4 *= power;
                            num4 = System.Math.Round(num4, MidpointRounding.AwayFromZero);
                            xmlWriter2.WriteElementString("ScanAngleBottom", (num4/power).ToString("F", numberFormat));
							
							
                            numberFormat.NumberDecimalDigits = 1;
							power = System.Math.Pow(10.0, (double)numberFormat.NumberDecimalDigits);
                            num4 = VisualDataTable[i].left;
                            num4 *= num;
                            num4 *= power;
                            num4 = System.Math.Round(num4, MidpointRounding.AwayFromZero);
                            xmlWriter2.WriteElementString("ScanAngleLeft", (num4/power).ToString("F", numberFormat));
							
							
                            numberFormat.NumberDecimalDigits = 1;
                            power = System.Math.Pow(10.0, (double)numberFormat.NumberDecimalDigits);
                            num4 = VisualDataTable[i].right;
                            num4 *= num;
                            num4 *= power;
                            num4 = System.Math.Round(num4, MidpointRounding.AwayFromZero);
                            xmlWriter2.WriteElementString("ScanAngleRight", (num4 / power).ToString("F", numberFormat));
							
							
							xmlWriter2.WriteEndElement();
						}
						xmlWriter2.WriteEndDocument();
						xmlWriter2.Close();
						// A trailing newline is appended after the writer has closed the file.
						using (StreamWriter streamWriter = File.AppendText(fName))
						{
							streamWriter.WriteLine("");
						}
					}
					result = true;
				}
			}
			return result;
		}
	}
}
