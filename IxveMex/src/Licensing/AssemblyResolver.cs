namespace Licensing {
	using System;
	using System.Text;
	using System.Collections;
	using System.Reflection;
	using System.IO;
	
	/// <summary>
	/// Extracts resources and prepares the environment for managed assemblies embedded as resources inside this assembly.
	/// </summary>
	internal sealed class AssemblyResolver  {
		public AssemblyResolver ()
		{
		}
		
		private static readonly System.Collections.Hashtable loadedAssemblies =  new System.Collections.Hashtable();
		private static readonly System.Collections.Hashtable assemblyResources =  new System.Collections.Hashtable();

		/// <summary>
		/// Extracts all embedded files required and prepares the environment
		/// </summary>
		internal static void RegisterAssemblies(){
			
			// The assembly info is one encoded string listing file names and resource names
			string assemblyInfo = "ˌמ࠵ˍמࡿˌמ࠵ˍמࠌमࠍࠋࠌࠌॠࠋमࡠ࠵७ॠ࠵ˍमࡿ३ࠋॡࠌࡠࠊࡠ͕࠵ޜࡡࠊࡠ࠵ࡡॠ࠵४࠵ࠋॻॡࡠࠊॠࠌࡡͫǰͬ४ࠋࠋࠌࡠࠋमऩ࠵ࠍࡿ࠵࠵࠵s͔ॵ͓̔т҉ҕͻ܃౔Ή҈ҎҎӒәԎӚҐЍҎࠋࡠࠌࠋ४ࠍམ७छॠमࡿछॡࡠ࠵ॵա९ʦ५ʧ൏വ௭ൟտ൤ԗదభक੧~ख़६ब౦౪ब৥뿾྾߉ලॱ৾྿甦駝難׎椯౲බ灉࠵೿ದমୟ൘оഥൔௗः࠵व故൧ສषमञचजछ௩୦ࠍ॥मߞズᇗͳ֎漭׎ࠋ箕౾යॲߠᇆࠋ࠵ࡡࠍࡠࠌݿ͎Ѝ̝Ҏԝㄾሂޗο̾ìӌ̑ܰʒͰѸӢѽҎҒґ࠵̍Ҏۛ८Őՠ̘Ӏド̐ʃҎ՗Ҕ҈с९ƝЂʔࠋЌਐʼݚҎत֍̶͐ѥὄ˗ǯӊቖͮ५ҎҎҕҖҍ˓ӈणҐִҐҌ̑ۚ࠵ࡳ١̍ਛҎҎ҈ƑҎӄణϼॊҎӚπಮҎӭݺҰ࠵ࡣࠋ६ॻ०ॿൟ࠵सॹछों੧६帒෕褝ध़ه࿥ꬶ౿ಿಛ柎ಖโ౪ొ؞಩౫লࡡࠌयोे一乞乞乶仆仒仆_乷乬习习习习卲_卲乷乬仪乣乭乭习乬习乬仪乣習習化仍卬乗乬乗仍_乗乬乗仪乣乭乭乭一乞乞習仪乗仪乭習乭乗乗化乲乷乸仪卲乞仪乷乬化仍付乗乷乬仪乗乭仪乣習仍仆习習化仍卬乗乬乗仍幑帼扰卬乷乷仆仢仹乪习此乱乞乶乪习一一习乗_乶乷习乭乭伲乖乭乭伮亯乹伡乸_卷乪仍习乣丂丁亾亽幁帼扰_乭幆乪乷乹付乢此乱習乮习乶乪乗一一_印乹_習支乭卭习乖乭乭乤偳乭習乬习_乣乆乬乬乗丄僎亙_乷乬伒乯乬乷仪乶丂丁丁_仯乨官乪习支乭乭习乖乆乣幐者乙乲乙伡侸幁帼扰習支習幊乪乷乹付乹此乱習習习乗乬乗乃乗幃帼徇乭乭习乭乮一仼亓亮幐帮扰亇乸乷乬乣丄乭乖仒乱乗习乭乭习丗乲餯兰兲兮兣兡兤仸仼仼企亽伬侑價佂伾焌獃佀儣_焌獃加営停儡佴偔兙兲兮兣兡乴幁帼扰卬乷乷仆队乭乬习乬丰_乺乬帆乬丂丁乶乬习乭乭习丗丂丁仼赅佄侑价帉癄揹焌獃佀_幀帼扰亇乸乷乬乣丄乭乖仒乱乗习乭乭习丗丂丁丁亯习丄仪仯丂丁丁乵仮乷乶亰亿丄乲帑乬丁俅儺偔兙兲兮兣兡乴幁仹_兲乭習兮兵乭乭乗乣乬一兮仹_亽卲乴习丂丁丁乵仮乷乶亰亿丄乲帑乬丁侔乗乶習化仍付乗乷乬仪乗乭习乬乆乣幐者乙乲乙伡侸幁仹乵卹仪乵卬乗乬乷乴乶乬乢乗乷乶乬亴乂習兤兡乤兢八兣幁仹乵卹仪乵卬乗乬乷乴乶乬乢乗乷乶乬亴乂習巯媳損織幁支習幊乪乷乹付乶習兤兡乤兢八兣今幀帼扰_習散操散戳單撂撂擦丅帼扰_乭乬习乬丰_乺乬帆乬丂丁乶乬习乭乭习丗丂丁习亾習乭乬乗乯习乭乬乗乯习幁丰乶乸乷乬一乤偄側古幆亯习一亾_亰習乭乬乗乯習乭乬乗乯習幀丰乸乷乬一乤侎急們佷帀买乗乯亾_乨习乭乬乗乯幁帼扰_習接擴擳擦乕幀幀乵亽帮扰_乭乬习乬丰_乺乬帆乬丂丁乶乬习乭乭习丗丂丁习仆一丰帮扰_乭乬习乬丰_乺乬帆乬丂丁乶乬习乭乭习丗丂丁习亾亾乭乬乗乯丰乭乬乗丰乭乬乗乯帮扰_乭乬习乬丰_乺乬帆乬丂丁乶乬习乭乭习丗丂丁习亾一亾亾乭乬乗乯丗乭乬乗乯幀丰乸乮习亪一一_乱乬乗乆乬乗乖亰乬幁侵亍争亁乮习亪一一_乸乮习亪一一_乲乬乗乢乲乵乮乗丰乹乆仆_习乭乻乬习幃乴仆乭乬乗帮扰_乭乬习乬丰_乺乬帆乬丂丁乶乬习乭乭习丗丂丁习亾亾習乯一亾一幀乴习乭乬习乲乬乬乢乬乵乶习帮扰_乭乬习乬丰_乺乬帆乬丂丁乶乬习乭乭习丗丂丁习亾一亾亾乪乬乗丰乬乬乧乬乶乶乹乧乬今仰帀买乗乯亾_乶払亼affᇾѷௗח౸飘ฅवᄹ౐若ʮ噻ᄇ౐ൕ౪ទ౽຾౛刀ᄣ扉ંᄞᄥᄚ̙থ呩ʙԙ噼噷噰噻ᆽ౐刀ᄣ扉ᄞᄐౡᄣ̚宥寿奘嫹骾䢣䁖䁉偑偽ϗϓ偑ݕݕݕݕݕै૘౼भेب̄౴֐ùõבśŶ௫ڝ̶֮ǿϕࠌ८୷ॳ܌刀ᄣ扉ᄔᄐड౹๛ᄧᄠᄇ࿚ౝ஄刀ᄣ扉ݝͩ Ⱦ࠵䁷л丁溴漮慲浏⸮汤歌楲捥敉整典慨摥椮栠";
			

			// Each character is bitwise complemented, and complementing twice gives back the
			// original, so this restores the list to its readable form. The unchecked cast cannot
			// raise an overflow even in a checked build.
			char []inv = assemblyInfo.ToCharArray();
			for (int i = 0; i < inv.Length; i++){
				inv[i] = unchecked((char)(~inv[i]));
			}

			assemblyInfo = new string(inv);
			String temp_key = assemblyInfo;			


			// The list is read in pairs: an even index holds a file name, and the next index holds
			// its resource name. Empty entries are removed, so the pairing depends on no field
			// being empty.
			string[] bundle_files = temp_key.Split(new String[]{ StringTable.GetString(9234)}, StringSplitOptions.RemoveEmptyEntries);
			if (bundle_files != null && bundle_files.Length >= 0)
			{
				for (int i = 0; i < bundle_files.Length; i += 2)
				{
					// Entries whose resource name starts with this prefix are written out as files
					// beside the executable. They are not loaded as assemblies.
					if (bundle_files[i + 1].StartsWith(StringTable.GetString(9239)))
					{
						// A failure while extracting one file is swallowed, so the remaining
						// entries and the resolver are still set up.
						try
						{
							// redirect to a file in the application folder
							Assembly executingAssembly = Assembly.GetExecutingAssembly();
							// An existing file is never overwritten, so a changed resource does
							// not replace a file already on disk.
							string bundle_file_name = Path.Combine(Path.GetDirectoryName(executingAssembly.Location), bundle_files[i]);

							// Extract file if not already created
							if (!File.Exists(bundle_file_name))
							{
								String[] names = executingAssembly.GetManifestResourceNames();

								for (int k = 0; k < names.Length; k++)
								{
									if (names[k] == bundle_files[i + 1])
									{
										using (Stream stm = executingAssembly.GetManifestResourceStream(names[k]))
										{
											// Load file from memory
											byte[] ba = ResourceBlobReader.DecodeBlob(stm);

											using (FileStream fos = new FileStream(bundle_file_name, FileMode.Create, FileAccess.Write))
											{
												fos.Write(ba, 0, ba.Length);
											}
											// Close resource to release the "lock"
											stm.Close();
										}
									}
									
								}
							}
						}
						catch (Exception)
						{	
						}
						// Extracted files are never added to assemblyResources, so the resolver
						// does not serve them.
						continue;
					}

					// Otherwise the entry names a managed assembly bundled as a resource
					assemblyResources[bundle_files[i]] = bundle_files[i + 1];
				}
			}		

			// Add eventhandler for assembly resolver
			System.AppDomain.CurrentDomain.AssemblyResolve += new System.ResolveEventHandler(OnAssemblyResolve);
			
		}
		
		/// <summary>
		/// This is the assembly resolver. It tries to load assemblies bundled as resources
		/// </summary>
		private static System.Reflection.Assembly OnAssemblyResolve( object sender,  ResolveEventArgs args )
		{
			Assembly assembly = null;
			string assemblyShortName = args.Name;

			string assemblyFullName = string.Empty;
			string assemblyKey = string.Empty;

			foreach (String key in assemblyResources.Keys)
			{
				// A key matches when it begins with the whole requested name from args.Name. The
				// first match in Hashtable order wins.
				if (key.StartsWith(assemblyShortName))
				{
					assembly = loadedAssemblies[key] as Assembly;
					if (assembly != null)
						return assembly;
					assemblyFullName = assemblyResources[key] as string;
					assemblyKey = key;
					break;
				}
			}
			// If no key matched, null is returned so that other handlers or the normal load
			// failure can follow.
			if (assemblyFullName.Length == 0)
				return null;

			Assembly executingAssembly = Assembly.GetExecutingAssembly();
			String[] names = executingAssembly.GetManifestResourceNames();

			for (int k = 0; k < names.Length; k++)
			{
				if (names[k] == assemblyFullName)
				{
					Stream stm = executingAssembly.GetManifestResourceStream(names[k]);
					// Loads the assembly bytes from the resource
					byte[] ba = ResourceBlobReader.DecodeBlob(stm);
					stm.Close();
					byte[] symbols = null;

					try
					{
						// tries to see if symbols are also bundled
						assemblyFullName += StringTable.GetString(1244);
						// Symbols are looked up under the resource name plus a fixed suffix. If
						// that resource is missing or unreadable, symbols stays null and a plain
						// load is used.
						for (int k2 = 0; k2 < names.Length; k2++)
						{
							if (names[k2] == assemblyFullName)
							{
								Stream stm2 = executingAssembly.GetManifestResourceStream(names[k2]);
								symbols = ResourceBlobReader.DecodeBlob(stm2);
								stm2.Close();
							}
						}
					}
					catch (Exception)
					{
					}
					// loads the assembly or assembly + symbols
					if (symbols == null)
					{
						assembly = Assembly.Load(ba);
					}
					else
					{
						// If loading with symbols fails, the same bytes are loaded again without
						// them.
						try
						{
							assembly = Assembly.Load(ba, symbols);
						}
						catch (Exception)
						{
							// try to load the assembly without symbols
							assembly = Assembly.Load(ba);
						}
					}
					// Add it to our assembly cache, under the key it is looked up by
					loadedAssemblies[assemblyKey] = assembly;
					return assembly;

				}
			}
			return null;
		}
	}
}
