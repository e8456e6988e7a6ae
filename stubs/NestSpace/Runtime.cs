// Stand-in for the C++/CLI runtime linked into Module1 (start-up and shut-down state, exit lists, the
// module lock, new and delete) and for the std, CrtImplementationDetails and GcRoot helper types it names. Nothing in the
// wrapper starts this machinery, so it only keeps plain state.
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Threading;

internal enum __enative_startup_state
{
	__uninitialized
}

internal struct GcRoot
{
}

namespace CrtImplementationDetails
{
	internal struct LanguageSupport
	{
	}

	internal static class Progress
	{
		internal enum State
		{
			NotStarted
		}
	}

	internal class ThisModule
	{
	}
}

namespace std
{
	internal struct _Container_base_aux
	{
	}

	internal struct _Fac_node
	{
	}

	internal struct aa
	{
	}

	internal struct av
	{
	}

	internal struct logic_error
	{
	}

	internal struct runtime_error
	{
	}

	internal struct locale
	{
		internal struct facet
		{
		}
	}
}

internal partial class Module1
{
	internal static uint __native_dllmain_reason = uint.MaxValue;

	internal static uint __native_vcclrit_reason = uint.MaxValue;

	internal static __enative_startup_state __native_startup_state;

	internal static bool InitializedPerProcess, UninitializationNeeded, InitializedNative, fj, NativeRuntimeStarted;

	internal static int Initialized, Uninitialized, DomainCount, LockReferenceCount;

	/// <summary>The module lock object's GCHandle, 0 while there is none.</summary>
	internal static long LockHandle;

	internal static global::CrtImplementationDetails.Progress.State VtablesProgress, NativesProgress, PerProcessProgress, PerAppDomainProgress;

	internal static uint __exit_list_size, __exit_list_size_app_domain;

	internal unsafe static delegate*<void>* __onexitbegin_m, __onexitend_m, __onexitbegin_app_domain, __onexitend_app_domain;

	internal unsafe static global::std._Fac_node* FacetListHead;

	private static readonly List<IntPtr> appDomainExits = new List<IntPtr>();

	private static readonly object locks = new object();

	// The stand-in has no native part to start.
	internal static bool HasPerProcess() => false;

	internal static bool HasNative() => false;

	internal static void lc()
	{
	}

	internal unsafe static void lq(global::CrtImplementationDetails.LanguageSupport* t)
	{
	}

	internal static void CleanupLastDomain()
	{
	}

	internal static void _cexit()
	{
	}

	// Nothing registers on the process-wide exit list.
	internal static void _exit_callback()
	{
	}

	internal unsafe static int _atexit_m_appdomain(delegate*<void> pf)
	{
		appDomainExits.Add((IntPtr)pf);
		return 0;
	}

	/// <summary>Runs the functions registered for this domain's exit, newest first.</summary>
	internal unsafe static void _app_exit_callback()
	{
		for (int i = appDomainExits.Count - 1; i >= 0; i--)
		{
			((delegate*<void>)appDomainExits[i])();
		}
		appDomainExits.Clear();
	}

	internal unsafe static void* _encode_pointer(void* p) => p;

	internal static void RegisterDomainUnload(EventHandler handler)
	{
		AppDomain.CurrentDomain.DomainUnload += handler;
	}

	internal static void ThrowModuleLoadException(string message, Exception innerException)
	{
		throw new InvalidOperationException(message, innerException);
	}

	internal static void ThrowModuleCleanupException(Exception innerException, Exception nestedException)
	{
		throw new InvalidOperationException("The C++ module failed to clean up after a failed load.", innerException ?? nestedException);
	}

	internal unsafe static sbyte* MessageCStr(global::std.aa* t) => *(sbyte**)t;

	internal static void EnterRuntimeLock(int kind)
	{
		Monitor.Enter(locks);
	}

	internal static void ExitRuntimeLock(int kind)
	{
		Monitor.Exit(locks);
	}

	// A node holds no facet of its own in the stand-in, so there is nothing to release.
	internal unsafe static void FacNodeDestruct(global::std._Fac_node* t)
	{
	}

	internal unsafe static void VectorAssign(global::std.vector* destination, global::std.vector* source)
	{
		*destination = *source;
	}

	internal static void SetLockObject(object value)
	{
		LockHandle = GCHandle.ToIntPtr(GCHandle.Alloc(value)).ToInt64();
	}

	internal static object GetLockObject() => LockHandle == 0 ? null : GCHandle.FromIntPtr(new IntPtr(LockHandle)).Target;

	internal static void ReleaseLockObject()
	{
		if (LockHandle != 0)
		{
			GCHandle.FromIntPtr(new IntPtr(LockHandle)).Free();
			LockHandle = 0;
		}
	}

	internal static void abort()
	{
		Environment.FailFast("abort");
	}

	internal unsafe static void* @new(uint size) => (void*)Marshal.AllocHGlobal((int)size);

	internal unsafe static void delete(void* p)
	{
		Marshal.FreeHGlobal((IntPtr)p);
	}
}
