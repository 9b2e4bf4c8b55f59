/*
 * Decides whether the caller may use a feature at level q, caching the verdict in static flags on
 * V so repeat calls return early. It first runs an external tool that writes a seed, then derives
 * two variant seeds from it and looks for a stored licence file under each. If none decides, it
 * checks a buffer filled by the call A, then a downloaded file that must list the seed, then a
 * stored or typed key that names a downloaded licence file. Each route sets V.sseed_ok and, where
 * it applies, V.student and V.versao before returning.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using Autodesk.Revit.UI;
using Revit.SDK.Samples.DALVAVAN.CS.PIC_V;

namespace A {
	internal partial class a {
		/// <summary>
		/// Returns true when level q is licensed; the result is also left in V.sseed_ok for later
		/// calls.
		/// </summary>
		public static bool bdn(int q) {
            // A cached student licence covers only q up to 19, so q = 20 is refused at once
            // without rechecking anything.
            if (V.sseed_ok && V.student && q > 19) {
                return false;
            }
            // A cached success is reused while V.versao is at least q; the inner test repeats the
            // student limit so such a licence never passes here for q above 19.
            if (V.sseed_ok && V.versao >= q) {
                if (!V.student || q <= 19) {                
				    return V.sseed_ok;
                }
			}
			// Gives each cached seed a non-null starting value before any of the routes below read
			// it.
			if (V.sseed_g == null) {
				V.sseed_g = asa.auj.E();
			}
			if (V.sseed_PRO0 == null) {
				V.sseed_PRO0 = asa.auj.E();
			}
			if (V.sseed_PRO1 == null) {
				V.sseed_PRO1 = asa.auj.E();
			}
			string diretorio = Revit.SDK.Samples.DALVAVAN.CS.PIC.get_full_filename_app();
			string baseDir = B(true);
			// Drops the final character of B(true), then trims back until the string ends with
			// kg() or G(); if neither occurs, baseDir ends up empty.
			baseDir = baseDir.Substring(0, baseDir.Length - 1);
			while (baseDir.Length > 0 && baseDir.Substring(baseDir.Length - 1) != asa.auj.kg() && baseDir.Substring(baseDir.Length - 1) != asa.auj.G()) {
				baseDir = baseDir.Substring(0, baseDir.Length - 1);
			}
			// The tool, its output, done and error files and both files passed to M all sit under
			// this one prefix.
			baseDir += asa.auj.xw();
			string toolPath = baseDir + asa.auj.xX();
			string outputPath = baseDir + asa.auj.xx();
			string donePath = baseDir + asa.auj.xY();
			string errorPath = baseDir + asa.auj.xy();
			string requiredPath = baseDir + asa.auj.xZ();
			string optionalPath = baseDir + asa.auj.xz();
			// M must accept the application file and the required file; the optional file is
			// checked only when it exists.
			if (!M(diretorio)) {
				return false;
			}
			if (new FileInfo(optionalPath).Exists && !M(optionalPath)) {
				return false;
			}
			if (!M(requiredPath)) {
				return false;
			}
			// The two characters starting ten from the end of the application path pick keyType 1
			// or 2; for a 50-character path that is Substring(40, 2), and any other pair fails.
			string work = diretorio.Substring(diretorio.Length - 10, 2);
			List<double> keyBytes = null;
			List<double> keyText = null;
			// Versions are compared one lower than q, so q = 20 needs 19; messages add the 1 back.
			int requiredVersion = q - 1;
			int keyType = 0;
			if (work == asa.auj.YA()) {
				work = asa.auj.Ya();
				// Numeric codes that later become the 16-byte buffer sent through A and the
				// 16-character text that buffer must hold afterwards.
				keyBytes = new List<double> { 49.0, 48.0, 81.0, 56.0, 52.0, 90.0, 80.0, 49.0, 49.0 };
				keyText = new List<double> { 75.0, 73.0, 84.0, 45.0, 49.0, 51.0, 53.0, 53.0 };
				keyType = 1;
			}
			else if (work == asa.auj.YB()) {
				work = asa.auj.Yb();
				keyBytes = new List<double> { 48.0, 48.0, 66.0, 56.0, 52.0, 90.0, 65.0, 49.0, 48.0 };
				keyText = new List<double> { 75.0, 73.0, 84.0, 45.0, 49.0, 51.0, 53.0, 52.0 };
				keyType = 2;
			}
			else {
				return false;
			}
            if (!new FileInfo(toolPath).Exists) {
				TaskDialog.Show(asa.auj.Bw(), asa.auj.Yf() + toolPath + asa.auj.YG());
				return false;
			}
			if (!M(toolPath)) {
				return false;
			}
			byte[] data = null;
			int checksum = 0;
			string seed = asa.auj.F();
			work += asa.auj.d();
			work = work + asa.auj.Yg() + outputPath + asa.auj.YH();
			FileInfo fileInfo = new FileInfo(outputPath);
			// Stale output, error and done files are removed first so the checks below only see
			// files written by this run.
			if (fileInfo.Exists) {
				fileInfo.Delete();
			}
			fileInfo = new FileInfo(errorPath);
			if (fileInfo.Exists) {
				fileInfo.Delete();
			}
			fileInfo = new FileInfo(donePath);
			if (fileInfo.Exists) {
				fileInfo.Delete();
			}
			// The tool is not waited on; it reports completion by creating the done file.
			Process.Start(new ProcessStartInfo {
				Arguments = work,
				FileName = toolPath,
				WorkingDirectory = baseDir,
				WindowStyle = ProcessWindowStyle.Hidden
			});
			fileInfo = new FileInfo(donePath);
			// Polls for the done file, calling E() between checks.
			while (!fileInfo.Exists) {
				fileInfo = new FileInfo(donePath);
				E();
			}
			fileInfo = new FileInfo(outputPath);
			// With no output file, up to 60 bytes of the error file are shown, with CR, LF and
			// 0xFF replaced by CF().
			if (!fileInfo.Exists) {
				fileInfo = new FileInfo(errorPath);
				if (fileInfo.Exists) {
					string errorText = asa.auj.F();
					data = File.ReadAllBytes(errorPath);
					int errorCount = 0;
					foreach (byte errorByte in data) {
						char errorChar = Convert.ToChar(errorByte);
						if (errorChar == '\r' || errorChar == '\n' || errorChar == '\u00ff') {
							errorText += asa.auj.CF();
						}
						else {
							errorText += errorChar;
						}
						errorCount++;
						if (errorCount >= 60) {
							break;
						}
					}
					TaskDialog.Show(asa.auj.Bw(), asa.auj.Yh() + errorText);
				}
				else {
					TaskDialog.Show(asa.auj.Bw(), asa.auj.YI());
				}
				return false;
			}
			seed = asa.auj.F();
			data = File.ReadAllBytes(outputPath);
			int readCount = 0;
			// Keeps at most 40 bytes as the seed; only the first 35 add three times their
			// character code to checksum, so 35 characters of '0' (48) give 5040.
			foreach (byte seedByte in data) {
				char seedChar = Convert.ToChar(seedByte);
				seed += seedChar;
				if (readCount < 35) {
					checksum += seedChar * 3;
				}
				readCount++;
				if (readCount >= 40) {
					break;
				}
			}
			// The raw seed is cached before the temporary files are deleted.
			V.sseed_g = seed;
			fileInfo = new FileInfo(outputPath);
			if (fileInfo.Exists) {
				fileInfo.Delete();
			}
			fileInfo = new FileInfo(errorPath);
			if (fileInfo.Exists) {
				fileInfo.Delete();
			}
			fileInfo = new FileInfo(donePath);
			if (fileInfo.Exists) {
				fileInfo.Delete();
			}
			seed = V.sseed_g;
			string padding = asa.auj.F();
			string sumText = Convert.ToString(checksum);
			// Left-pads the checksum text with d() to four characters, so 987 gets one d() in
			// front while 5040 is unchanged.
			while (sumText.Length + padding.Length < 4) {
				padding += asa.auj.d();
			}
			padding += sumText;
			// Index 35 is where the tool's output must carry '-' followed by those four
			// characters.
			checksum = 35;
			string proSeed0 = asa.auj.F();
			string proSeed1 = asa.auj.F();
			bool hasPro0 = false;
			bool hasPro1 = false;
			bool seedValid = false;
			data = null;
			// A seed passes only if it ends its first 40 characters with '-' and the same four
			// characters the checksum produced; without this, no file, download or key route is
			// tried.
			if (seed[checksum] == '-' && seed[checksum + 1] == padding[padding.Length - 4] && seed[checksum + 2] == padding[padding.Length - 3] && seed[checksum + 3] == padding[padding.Length - 2] && seed[checksum + 4] == padding[padding.Length - 1]) {
				seedValid = true;
				// Builds variant seed 0 from seed characters 0–24, d(), 26–31, d(), 33 and Yi(),
				// then appends its own padded checksum over the first 35 characters in the same
				// format.
				proSeed0 = seed.Substring(0, 25) + asa.auj.d() + seed.Substring(26, 6) + asa.auj.d() + seed.Substring(33, 1) + asa.auj.Yi();
				checksum = 0;
				for (int i = 0; i < 35; i++) {
					checksum += Convert.ToChar(proSeed0[i]) * 3;
				}
				padding = asa.auj.F();
				sumText = Convert.ToString(checksum);
				while (sumText.Length + padding.Length < 4) {
					padding += asa.auj.d();
				}
				proSeed0 = proSeed0 + padding + sumText;
				// Variant seed 1 differs from variant 0 only at index 25, where ab() replaces d().
				proSeed1 = seed.Substring(0, 25) + asa.auj.ab() + seed.Substring(26, 6) + asa.auj.d() + seed.Substring(33, 1) + asa.auj.Yi();
				checksum = 0;
				for (int i = 0; i < 35; i++) {
					checksum += Convert.ToChar(proSeed1[i]) * 3;
				}
				padding = asa.auj.F();
				sumText = Convert.ToString(checksum);
				while (sumText.Length + padding.Length < 4) {
					padding += asa.auj.d();
				}
				proSeed1 = proSeed1 + padding + sumText;
				V.sseed_PRO0 = proSeed0;
				V.sseed_PRO1 = proSeed1;
				// Tries the raw seed, then variant 0, then variant 1; the first candidate whose
				// YJ() file makes A return 0 or more decides, and a negative result moves on to
				// the next.
				for (int option = 0; option < 3; option++) {
					string candidate = seed;
					if (option == 1) {
						candidate = proSeed0;
					}
					else if (option == 2) {
						candidate = proSeed1;
					}
					if (new FileInfo(baseDir + candidate + asa.auj.YJ()).Exists) {
						if (option == 1) {
							hasPro0 = true;
						}
						else if (option == 2) {
							hasPro1 = true;
						}
						int version = A(baseDir + candidate + asa.auj.YJ(), candidate, true, requiredVersion);
						if (version >= 0 && version >= requiredVersion) {
							V.sseed_ok = true;
							// Only a licence found under variant seed 1 is marked as a student
							// licence.
							V.student = option == 2;
							return V.sseed_ok;
						}
						if (version >= 0) {
							TaskDialog.Show(asa.auj.xV(), asa.auj.YK() + (requiredVersion + 1) + asa.auj.Yk() + (version + 1));
							V.sseed_ok = false;
							V.student = option == 2;
							return V.sseed_ok;
						}
					}
				}
			}
			string expectedText = asa.auj.F();
			byte[] dongleData = new byte[16];
			int result = 0;
			int index = 0;
			foreach (double textCode in keyText) {
				expectedText += (char)Convert.ToInt32(textCode);
				index++;
			}
			// Both the expected text and the buffer are padded to 16: the text with E(), the bytes
			// with 32 (space).
			while (expectedText.Length < 16) {
				expectedText += asa.auj.E();
			}
			index = 0;
			foreach (double byteCode in keyBytes) {
				dongleData[index] = (byte)Convert.ToInt32(byteCode);
				index++;
			}
			for (; index < 16; index++) {
				dongleData[index] = 32;
			}
			asi request = default(asi);
			request.b = (char)keyType;
			request.A = '\0';
			// Appends CP() plus baseDir to the YL() environment variable of this process, unless
			// it is already there, before A is called.
			string pathVariable = Environment.GetEnvironmentVariable(asa.auj.YL());
			if (!pathVariable.Contains(asa.auj.CP() + baseDir)) {
				Environment.SetEnvironmentVariable(asa.auj.YL(), pathVariable + asa.auj.CP() + baseDir);
			}
			// The route continues only if A returns 0 and leaves the 16 buffer bytes equal to the
			// expected text.
			result = A(1, dongleData, dongleData.Length, null, 0, null, 0, ref request);
			if (result == 0) {
				string readText = asa.auj.F();
				result = 0;
				while (result < 16) {
					readText += (char)dongleData[result];
					result++;
				}
				if (readText.Equals(expectedText)) {
					asi query = default(asi);
					string queryText = asa.auj.Yl();
					byte[] dateBytes = Encoding.UTF8.GetBytes(queryText);
					queryText = asa.auj.YM();
					byte[] buffer = Encoding.UTF8.GetBytes(queryText);
					int year = 0;
					int month = 0;
					int day = 0;
					bool keyMatches = false;
					int dongleVersion = 0;
					int address = 4;
					// Four reads through A(3, …) use fresh buffers from YM(): address 4 gives year
					// and month, 5 the day, 102 the two-character match against xu(), and 111 the
					// version byte.
					result = A(3, buffer, address, null, 0, null, 0, ref query);
					if (result == 0) {
						year = j((char)buffer[0] + "" + (char)buffer[1]);
						month = j((char)buffer[2] + "" + (char)buffer[3]);
						dateBytes[0] = buffer[0];
						dateBytes[1] = buffer[1];
						dateBytes[2] = buffer[2];
						dateBytes[3] = buffer[3];
					}
					address = 5;
					buffer = Encoding.UTF8.GetBytes(queryText);
					result = A(3, buffer, address, null, 0, null, 0, ref query);
					if (result == 0) {
						day = j((char)buffer[0] + "" + (char)buffer[1]);
						dateBytes[4] = buffer[0];
						dateBytes[5] = buffer[1];
					}
					bool dateValid = false;
					// Six date bytes adding up to 288 count as a valid date without comparing
					// against the clock.
					if ((int)dateBytes[0] + dateBytes[1] + dateBytes[2] + dateBytes[3] + dateBytes[4] + dateBytes[5] == 288) {
						dateValid = true;
					}
					address = 102;
					buffer = Encoding.UTF8.GetBytes(queryText);
					result = A(3, buffer, address, null, 0, null, 0, ref query);
					if (result == 0) {
						keyMatches = ((char)buffer[0] + "" + (char)buffer[1] == asa.auj.xu());
					}
					address = 111;
					buffer = Encoding.UTF8.GetBytes(queryText);
					result = A(3, buffer, address, null, 0, null, 0, ref query);
					if (result == 0) {
						// The fourth byte is an ASCII digit, so '3' gives version 3.
						dongleVersion = buffer[3] - 48;
					}
					if (!dateValid) {
						// Otherwise tries expiry on day, day-1, day-2 and day-3 of year+2000; a
						// date that cannot exist (day 0, month 13) throws and the next is tried,
						// and the first one that builds decides.
						for (int back = 0; back < 4; back++) {
							try {
								DateTime expiry = new DateTime(year + 2000, month, day - back);
								dateValid = DateTime.Now <= expiry;
							}
							catch {
								continue;
							}
							break;
						}
					}
					// The version read here is cached even when the check fails.
					V.versao = dongleVersion;
					V.student = false;
					// Success needs a key match, enough version and a valid date; the other cases
					// show a message and fail, except a match with a lower version and an invalid
					// date, which goes on to the routes below.
					if (keyMatches && dongleVersion >= requiredVersion && dateValid) {
						V.sseed_ok = true;
						return V.sseed_ok;
					}
					if (keyMatches && dongleVersion >= requiredVersion && !dateValid) {
						TaskDialog.Show(asa.auj.xV(), asa.auj.Ym());
						V.sseed_ok = false;
						return V.sseed_ok;
					}
					if (keyMatches && dongleVersion < requiredVersion && dateValid) {
						TaskDialog.Show(asa.auj.xV(), asa.auj.YK() + (requiredVersion + 1) + asa.auj.Yk() + (dongleVersion + 1));
						V.sseed_ok = false;
						return V.sseed_ok;
					}
					if (!keyMatches && dateValid) {
						TaskDialog.Show(asa.auj.xV(), asa.auj.YN());
						V.sseed_ok = false;
						return V.sseed_ok;
					}
					if (!keyMatches && !dateValid) {
						TaskDialog.Show(asa.auj.xV(), asa.auj.Ym());
						V.sseed_ok = false;
						return V.sseed_ok;
					}
				}
			}
			if (seedValid) {
				// Reverses the application path and cuts at the first separator, leaving its
				// directory; reversing back and adding Yp() gives the download target.
				work = new string(diretorio.Reverse().ToArray());
				if (work.Contains(asa.auj.kg())) {
					work = work.Substring(work.IndexOf(asa.auj.kg()));
				}
				else if (work.Contains(asa.auj.G())) {
					work = work.Substring(work.IndexOf(asa.auj.G()));
				}
				else {
					work = asa.auj.F();
				}
				if (work == asa.auj.F()) {
					return false;
				}
				work = new string(work.Reverse().ToArray());
				work += asa.auj.Yp();
				fileInfo = new FileInfo(work);
				int attempts = 0;
				// Deletes any old target, giving up with a message after 30 waits if it keeps
				// reappearing.
				while (fileInfo.Exists) {
					fileInfo.Delete();
					fileInfo = new FileInfo(work);
					if (fileInfo.Exists) {
						E();
						attempts++;
						if (attempts >= 30) {
							TaskDialog.Show(asa.auj.iz(), asa.auj.YQ());
							return false;
						}
					}
				}
				bool downloaded = true;
				try {
					string url = asa.auj.Yq();
					WebClient webClient = new WebClient();
					webClient.DownloadFile(url, work);
				}
				catch (WebException ex) {
					TaskDialog.Show(asa.auj.iz(), ex.Message + asa.auj.YR());
					downloaded = false;
				}
				if (downloaded) {
					fileInfo = new FileInfo(work);
					while (!fileInfo.Exists) {
						fileInfo = new FileInfo(work);
						E();
					}
					bool complete = false;
					data = null;
					attempts = 0;
					// Polls up to 300 times until the file is longer than 43 bytes and has
					// 'F','I','M' ending within its last ten bytes; running out of polls fails the
					// whole check.
					while (!complete) {
						fileInfo = new FileInfo(work);
						if (fileInfo.Exists) {
							data = File.ReadAllBytes(work);
							if (data.Length > 43) {
								long position = data.Length;
								for (int i = 0; i < 10; i++) {
									char last = Convert.ToChar(data[position - 1]);
									char middle = Convert.ToChar(data[position - 2]);
									if (Convert.ToChar(data[position - 3]) == 'F' && middle == 'I' && last == 'M') {
										complete = true;
										break;
									}
									position--;
								}
							}
						}
						attempts++;
						if (attempts >= 300) {
							return false;
						}
						if (!complete) {
							E();
						}
					}
					// g yields a list of lines, so the seed must equal a whole line; a match
					// grants V.versao = q + 10.
					if (g(work).Contains(seed)) {
						V.versao = q + 10;
						V.sseed_ok = true;
						V.student = false;
						return V.sseed_ok;
					}
				}
			}
			// Narrows the choice to variant seeds that had a licence file and also have a stored
			// key (Yr()) whose first line is at least 33 characters long.
			if (seedValid && (hasPro0 || hasPro1)) {
				List<string> candidates = new List<string>();
				if (hasPro0) {
					candidates.Add(proSeed0);
				}
				if (hasPro1) {
					candidates.Add(proSeed1);
				}
				List<string> registered = new List<string>();
				foreach (string candidate in candidates) {
					if (new FileInfo(baseDir + candidate + asa.auj.Yr()).Exists) {
						List<string> lines = g(baseDir + candidate + asa.auj.Yr());
						if (lines != null && lines.Count > 0 && lines[0].Length >= 33) {
							registered.Add(candidate);
						}
					}
				}
				// Exactly one such seed is used directly; otherwise the user picks from the
				// variants plus the raw seed, and a choice outside the list fails.
				if (registered.Count == 1) {
					seed = registered[0];
				}
				else {
					candidates.Add(seed);
					int choice = A(asa.auj.YS(), asa.auj.Ys(), candidates, 0, 0);
					if (choice < 0 || choice >= candidates.Count) {
						return false;
					}
					seed = candidates[choice];
				}
			}
			if (seedValid) {
				// Pass 0 reuses a stored key for the seed, pass 1 asks the user; an empty key
				// skips the pass.
				for (int pass = 0; pass < 2; pass++) {
					string licenseKey = asa.auj.F();
					if (pass == 0) {
						if (!new FileInfo(baseDir + seed + asa.auj.Yr()).Exists) {
							continue;
						}
						List<string> lines = g(baseDir + seed + asa.auj.Yr());
						if (lines != null && lines.Count > 0 && lines[0].Length >= 33) {
							licenseKey = lines[0];
						}
					}
					else {
						bool localInstall = false;
						string appPath = B(true);
						// localInstall depends on characters 3–10 of the application path and on
						// two files at its root, and is passed to the key prompt.
						if (appPath.Substring(3, 8).ToUpper().Equals(asa.auj.Yn())) {
							localInstall = new FileInfo(appPath.Substring(0, 3) + asa.auj.YO()).Exists;
							if (!localInstall) {
								localInstall = !new FileInfo(appPath.Substring(0, 3) + asa.auj.Yo()).Exists;
							}
						}
						int answer = A(asa.auj.YT(), asa.auj.YT(), asa.auj.Yt(), asa.auj.YU(), asa.auj.Yu(), null, null);
						// Answer 1 stops with a message; answer 2 keeps prompting until a key of
						// 33 or more characters arrives, and null cancels; any other answer leaves
						// the key empty and skips the pass.
						if (answer == 1) {
							TaskDialog.Show(asa.auj.xV(), asa.auj.YV());
							return false;
						}
						bool asking = answer == 2;
						while (asking) {
							licenseKey = A(seed, localInstall, false);
							if (licenseKey == null) {
								return false;
							}
							if (licenseKey.Length >= 33) {
								asking = false;
							}
							else {
								TaskDialog.Show(asa.auj.Yv(), asa.auj.YW());
							}
						}
					}
					if (licenseKey.Trim() == asa.auj.F()) {
						continue;
					}
					string cleanKey = asa.auj.F();
					string source = licenseKey;
					index = 0;
					// Removes spaces and tabs so a pasted key with gaps still matches.
					while (index < source.Length) {
						char keyChar = source[index];
						if (keyChar != ' ' && keyChar != '\t') {
							cleanKey += keyChar;
						}
						index++;
					}
					work = baseDir + seed + asa.auj.YJ();
					fileInfo = new FileInfo(work);
					int attempts = 0;
					while (fileInfo.Exists) {
						fileInfo.Delete();
						fileInfo = new FileInfo(work);
						if (fileInfo.Exists) {
							E();
							attempts++;
							if (attempts >= 30) {
								TaskDialog.Show(asa.auj.iz(), asa.auj.YQ());
								return false;
							}
						}
					}
					bool downloaded = true;
					try {
						string url = asa.auj.Yw();
						// The cleaned key goes into the URL reversed, so "AB12" is sent as "21BA"
						// between Yw() and YX().
						foreach (char reversedChar in cleanKey.Reverse()) {
							url += reversedChar;
						}
						url += asa.auj.YX();
						WebClient webClient = new WebClient();
						webClient.DownloadFile(url, work);
					}
					catch (WebException ex) {
						// On pass 0 an error whose message contains Yx() stays silent so the
						// prompt pass can follow; pass 1 shows every error.
						if (pass > 0 || !ex.Message.Contains(asa.auj.Yx())) {
							TaskDialog.Show(asa.auj.iz(), ex.Message + asa.auj.YR());
						}
						downloaded = false;
					}
					if (downloaded) {
						fileInfo = new FileInfo(work);
						while (!fileInfo.Exists) {
							fileInfo = new FileInfo(work);
							E();
						}
						bool complete = false;
						data = null;
						attempts = 0;
						// Waits for at least 519 bytes, up to 300 polls; a shorter file moves on
						// to the next pass.
						while (!complete) {
							fileInfo = new FileInfo(work);
							if (fileInfo.Exists) {
								data = File.ReadAllBytes(work);
								if (data.Length >= 519) {
									complete = true;
									break;
								}
							}
							attempts++;
							if (attempts >= 300) {
								break;
							}
							E();
						}
						if (!complete) {
							continue;
						}
						string serverDate = asa.auj.F();
						int number;
						try {
							serverDate = asa.auj.F();
							// Takes the Yy() header from the YY() response; if its layout matches
							// (length over 16, E() at 4, 7 and 16, YZ() at 11–12), the month name
							// at 8–10 maps to two characters and the date becomes the year at
							// 12–15, the month, then the day at 5–6.
							using (WebResponse response = WebRequest.Create(asa.auj.YY()).GetResponse()) {
								serverDate = response.Headers[asa.auj.Yy()] ?? asa.auj.F();
							}
							if (serverDate.Length > 16 && serverDate.Substring(11, 2) == asa.auj.YZ() && serverDate.Substring(4, 1) == asa.auj.E() && serverDate.Substring(7, 1) == asa.auj.E() && serverDate.Substring(16, 1) == asa.auj.E()) {
								string monthNumber = asa.auj.F();
								if (serverDate.Substring(8, 3).ToUpper() == asa.auj.Yz()) {
									monthNumber = asa.auj.Dn();
								}
								else if (serverDate.Substring(8, 3).ToUpper() == asa.auj.yA()) {
									monthNumber = asa.auj.DO();
								}
								else if (serverDate.Substring(8, 3).ToUpper() == asa.auj.ya()) {
									monthNumber = asa.auj.Do();
								}
								else if (serverDate.Substring(8, 3).ToUpper() == asa.auj.yB()) {
									monthNumber = asa.auj.DP();
								}
								else if (serverDate.Substring(8, 3).ToUpper() == asa.auj.yb()) {
									monthNumber = asa.auj.Dp();
								}
								else if (serverDate.Substring(8, 3).ToUpper() == asa.auj.yC()) {
									monthNumber = asa.auj.DQ();
								}
								else if (serverDate.Substring(8, 3).ToUpper() == asa.auj.yc()) {
									monthNumber = asa.auj.Dq();
								}
								else if (serverDate.Substring(8, 3).ToUpper() == asa.auj.yD()) {
									monthNumber = asa.auj.DR();
								}
								else if (serverDate.Substring(8, 3).ToUpper() == asa.auj.yd()) {
									monthNumber = asa.auj.Dr();
								}
								else if (serverDate.Substring(8, 3).ToUpper() == asa.auj.yE()) {
									monthNumber = asa.auj.ar();
								}
								else if (serverDate.Substring(8, 3).ToUpper() == asa.auj.ye()) {
									monthNumber = asa.auj.BU();
								}
								else if (serverDate.Substring(8, 3).ToUpper() == asa.auj.yF()) {
									monthNumber = asa.auj.Bu();
								}
								if (monthNumber.Length == 2) {
									serverDate = serverDate.Substring(12, 4) + monthNumber + serverDate.Substring(5, 2);
								}
							}
						}
						catch (WebException) {
						}
						// If no server date was obtained, the local clock is used instead, with
						// month and day below 10 preceded by d().
						if (serverDate.Length < 8) {
							number = DateTime.Now.Year;
							serverDate = number.ToString();
							if (DateTime.Now.Month < 10) {
								serverDate += asa.auj.d();
							}
							number = DateTime.Now.Month;
							serverDate += number.ToString();
							if (DateTime.Now.Day < 10) {
								serverDate += asa.auj.d();
							}
							number = DateTime.Now.Day;
							serverDate += number.ToString();
						}
						fileInfo = new FileInfo(work);
						if (fileInfo.Exists) {
							data = File.ReadAllBytes(work);
							if (data.Length >= 519) {
								// Writes each date character as its decimal code, so '2' adds
								// "50", then appends that text reversed as bytes to the end of the
								// downloaded file.
								string stamp = asa.auj.F();
								for (int i = 0; i < serverDate.Length; i++) {
									stamp += ((byte)serverDate[i]).ToString();
								}
								byte[] extended = new byte[data.Length + stamp.Length];
								for (int i = 0; i < data.Length; i++) {
									extended[i] = data[i];
								}
								int offset = 0;
								foreach (char stampChar in stamp.Reverse()) {
									extended[offset + data.Length] = (byte)stampChar;
									offset++;
								}
								File.WriteAllBytes(work, extended);
							}
						}
						// A nonnegative result from A stores the cleaned key for pass 0 next time
						// and marks a student licence when the seed is variant seed 1; a negative
						// result moves on to the next pass.
						number = A(baseDir + seed + asa.auj.YJ(), seed, true, requiredVersion);
						if (number >= 0) {
							b(baseDir + seed + asa.auj.Yr(), new List<string> { cleanKey });
							V.student = seed.Equals(proSeed1);
						}
						if (number >= 0 && number >= requiredVersion) {
							V.sseed_ok = true;
							return V.sseed_ok;
						}
						if (number >= 0) {
							TaskDialog.Show(asa.auj.xV(), asa.auj.YK() + (requiredVersion + 1) + asa.auj.Yk() + (number + 1));
							V.sseed_ok = false;
							return V.sseed_ok;
						}
					}
				}
			}
			// Reached when every route has failed or been skipped.
			TaskDialog.Show(asa.auj.Bw(), asa.auj.YP());
			V.sseed_ok = false;
			return V.sseed_ok;
		}
	}
}
