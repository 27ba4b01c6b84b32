using System;
using System.Reflection;
using System.Resources;
using System.IO;
using System.Windows.Forms;

namespace App
{
	internal class EmbeddedAssemblyLoader
	{
		static readonly System.Reflection.Assembly resourceAssembly = null;
		
		/// <summary>
		/// Runs once, before first use of the class. It looks for a manifest resource named exactly
		/// like the executing assembly and loads its bytes as an assembly.
		/// </summary>
		static EmbeddedAssemblyLoader()
		{
			System.Reflection.Assembly loadedAssembly = resourceAssembly;
				
			if (loadedAssembly == null)
			{
				System.Reflection.Assembly executingAssembly;
							
				executingAssembly = System.Reflection.Assembly.GetExecutingAssembly();
						
				string assemblyName;
				assemblyName = executingAssembly.GetName().Name;
						
				foreach (string name in typeof(EmbeddedAssemblyLoader).Assembly.GetManifestResourceNames())
				{
					bool isOurResource;
							
					isOurResource = (assemblyName == name);
					if (isOurResource)
					{
						System.IO.Stream resourceStream;

						resourceStream = executingAssembly.GetManifestResourceStream(assemblyName);
								
						byte[] payload;
						payload = PayloadReader.ReadPayload(resourceStream);

						// Without a matching resource this stays null, and OnResourceResolve then
						// always returns null.
						resourceAssembly = System.Reflection.Assembly.Load(payload);
						break;
					}
				}
			}
		}

		/// <summary>
		/// Each call adds another handler.
		/// </summary>
		internal static void HookResourceResolve()
		{
			//Add event handler for Resources
			AppDomain.CurrentDomain.ResourceResolve += new ResolveEventHandler(OnResourceResolve);				
		}

		private static System.Reflection.Assembly OnResourceResolve(object sender, ResolveEventArgs args)
		{
			System.Reflection.Assembly assembly = resourceAssembly;
				
			if (assembly != null)
			{
				foreach (string resourceName in resourceAssembly.GetManifestResourceNames())
				{
					// The loaded assembly is returned only when it holds a resource with exactly
					// the requested name. Otherwise null lets the runtime go on with its own
					// lookup.
					if (resourceName == args.Name)
					{
						return resourceAssembly;
					}
				}
			}
								
			return null;
		}
	}
}
