/*
 * Looks up the entry data of a CodeMeter license chosen by box mask and serial number and returns
 * it as a long, where 0 means nothing was found or the lookup failed.
 */
using System;
using System.Diagnostics;
using System.Runtime;
using System.Security.Cryptography;
using CodeMeter;
using System.Windows.Forms;

namespace DDS
{
	static class UnmanagedExports
	{
		private static int Test(int a , int b)
		{
			return a + b;
		}


		private static long GetDDSDataForCM(int cmBoxMask, int cmSerialNumber)
		{
			long retval = 0;
			try
			{
				Api api = new Api();
				CmAccess2 cmCreate = new CmAccess2();

				cmCreate.Ctrl = CmAccess.Option.StationShare;

				if (cmBoxMask < 10)//versie 1 (OLD)
					cmCreate.FirmCode = 100684;
				else //versie 2 (NEW)
					cmCreate.FirmCode = 5000011;


				// Product codes 8 and 9 are tried in turn; 9 is queried only while retval is still
				// 0.
				for (int BoxType = 8; BoxType < 10; BoxType++)
				{
					if (retval == 0)
					{
						cmCreate.ProductCode = (uint)BoxType;
						cmCreate.FeatureCode = 31;
						cmCreate.BoxMask = (ushort)cmBoxMask;
						cmCreate.SerialNumber = (uint)cmSerialNumber;

						HCMSysEntry cmEntrySys = api.CmAccess2(CmAccessOption.LocalLan, cmCreate);
						if (cmEntrySys != null)
						{
							CmEntryData[] prdInfos = api.CmGetInfo(cmEntrySys, CmGetInfoOption.EntryData) as CmEntryData[];
							for (int i = 0; i < prdInfos.Length; i++)
							{
								if (prdInfos[i].Ctrl == 0x20)
								{
									uint datalen = prdInfos[i].DataLen;
									for (int b = 0; b < datalen; b++)
									{
										// The bytes are read big-endian, so Data {1, 2} with
										// DataLen 2 gives 1*256 + 2 = 258.
										retval += (long)(prdInfos[i].Data[b] * Math.Round(Math.Pow(256, (datalen - 1) - b)));
									}
								}

							}
						}
					}
				}
			}
			catch (Exception exc)
			{
				// On any exception, the stack trace is shown in a message box and 0 is returned.
				MessageBox.Show(exc.StackTrace);
				retval = 0;
			}
			return retval;
		}
	
	}

}
