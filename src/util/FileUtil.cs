/*
 * Gives the current Windows user full control of a directory by adding an allow rule to its access
 * control list.
 */
using System.IO;
using System.Security.AccessControl;

namespace DesktopCalendar.util
{
	class FileUtil
	{
		/// <summary>
		/// Grant access permission
		/// </summary> 
		public static bool GrantAccess(string fullPath) 
		{ 
			DirectoryInfo dInfo = new DirectoryInfo(fullPath); 
			DirectorySecurity dSecurity = dInfo.GetAccessControl(); 
            // The inheritance flags pass the rule to child files and folders, while
            // NoPropagateInherit stops it at the direct children.
            dSecurity.AddAccessRule(new FileSystemAccessRule(System.Security.Principal.WindowsIdentity.GetCurrent().User, FileSystemRights.FullControl, InheritanceFlags.ObjectInherit | InheritanceFlags.ContainerInherit, PropagationFlags.NoPropagateInherit, AccessControlType.Allow)); 
			dInfo.SetAccessControl(dSecurity); 
			return true; 
		} 
	}
}
