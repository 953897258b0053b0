/*
 * Stamps the assembly and file versions from one constant and keeps the product version in several
 * spellings. AssemblyVersion 2.3.196 has three parts, so its revision is 0.
 */
[assembly: System.Reflection.AssemblyVersion(ElveRo.PG5.VERSION_INFO.PG5_MAJOR_DOT_MINOR_DOT_BUILD)]
[assembly: System.Reflection.AssemblyFileVersion(ElveRo.PG5.VERSION_INFO.PG5_MAJOR_DOT_MINOR_DOT_BUILD)]

namespace ElveRo.PG5
{
    using System;
    using System.Runtime.CompilerServices;

    class VERSION_INFO
    {
        /// <summary>
        /// A compile-time false, so code guarded by it is dropped.
        /// </summary>
        public const Boolean PG5_DOLLAR_VERSION = false;
        
	    public const String PG5_MAJOR_MINOR =                       "23";
	    public const String PG5_V_MAJOR_MINOR =                     "V23";
	    public const String PG5_MAJOR_DOT_MINOR =                   "2.3";
	    public const String PG5_V_MAJOR_DOT_MINOR =                 "V2.3";
	    public const String PG5_MAJOR_DOT_MINOR_DOT_BUILD =         "2.3.196";
	    public const String PG5_V_MAJOR_DOT_MINOR_DOT_BUILD =       "V2.3.196";
	
    }
}
