/*
 * Tracks load and unload state for a module that mixes native and managed code, and passes native
 * trading callbacks on to a managed client object. LanguageSupportInitialize stores a stage
 * message in a GC handle, raises DomainCount and runs lq. On failure, Cleanup lowers the count
 * again and ThrowModuleLoadException reports the stored message. DomainUnload and Cleanup share
 * DomainCount, so only the caller that brings it to zero runs CleanupLastDomain. A
 * reference-counted lock object guards the exit tables, and a linked list of locale facets is
 * freed under the runtime lock at module exit. Every On* handler copies native strings and numbers
 * into managed values, calls the matching method on CNest.GetClientObject() and returns 1.
 */
using System;
using System.Data.SqlTypes;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Reflection;
using System.Resources;
using System.Runtime.CompilerServices;
using System.Runtime.ConstrainedExecution;
using System.Runtime.InteropServices;
using System.Runtime.Versioning;
using System.Security;
using System.Security.Permissions;
using Microsoft.VisualC;
using System.Threading;
using System.Xml.Serialization;


internal partial class Module1
{
	/// <summary>
	/// Returns false only when __native_dllmain_reason holds uint.MaxValue. Any other value,
	/// including 0 and 1, counts as being inside the loader callback.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool IsInDllMain()
	{
		int result;
		if (__native_dllmain_reason == uint.MaxValue)
		{
			result = 0;
		}
		else
		{
			result = 1;
		}
		return result != 0;
	}

	/// <summary>
	/// True only when the reason value is exactly 1. Values such as 0, 2 or uint.MaxValue give
	/// false.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool IsInProcessAttach()
	{
		return (byte)((__native_dllmain_reason == 1) ? 1 : 0) != 0;
	}

	/// <summary>
	/// True only when the reason value is exactly 0, so uint.MaxValue (not in the loader callback)
	/// gives false.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool IsInProcessDetach()
	{
		return (byte)((__native_dllmain_reason == 0) ? 1 : 0) != 0;
	}

	/// <summary>
	/// Same test as IsInDllMain, applied to __native_vcclrit_reason: only uint.MaxValue gives
	/// false.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool IsInVcclrit()
	{
		int result;
		if (__native_vcclrit_reason == uint.MaxValue)
		{
			result = 0;
		}
		else
		{
			result = 1;
		}
		return result != 0;
	}

	/// <summary>
	/// Returns true in three cases: no loader callback is in progress, __native_vcclrit_reason is
	/// set, or the loader reason is neither 1 nor 0. It returns false only while the reason is 1 or
	/// 0 and the vcclrit reason is uint.MaxValue.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool IsSafeForManagedCode()
	{
		int inDllMain;
		if (__native_dllmain_reason == uint.MaxValue)
		{
			inDllMain = 0;
		}
		else
		{
			inDllMain = 1;
		}
		if (inDllMain == 0)
		{
			return true;
		}
		int inVcclrit;
		if (__native_vcclrit_reason == uint.MaxValue)
		{
			inVcclrit = 0;
		}
		else
		{
			inVcclrit = 1;
		}
		if (inVcclrit != 0)
		{
			return true;
		}
		int result;
		// Worked cases: reason 1 or 0 gives false here, and a reason such as 2 gives true.
		if ((byte)((__native_dllmain_reason == 1) ? 1 : 0) == 0 && (byte)((__native_dllmain_reason == 0) ? 1 : 0) == 0)
		{
			result = 1;
		}
		else
		{
			result = 0;
		}
		return result != 0;
	}

	/// <summary>
	/// The cookie is never read, and the method always returns 0.
	/// </summary>
	internal unsafe static int DoNothing(void* cookie)
	{
		GC.KeepAlive(int.MaxValue);
		return 0;
	}

	/// <summary>
	/// Gives an example of the rule below: with HasPerProcess() true and InitializedPerProcess
	/// false, the result is true whatever the native flags or start-up state hold.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool NeedsInitialization()
	{
		int result;
		// Initialization is needed when HasPerProcess() holds and InitializedPerProcess is clear, or when HasNative() holds, InitializedNative is
		// clear and native start-up has not begun.
		if ((HasPerProcess() && (!InitializedPerProcess)) || (HasNative() && (!InitializedNative) && (__native_startup_state == __enative_startup_state.__uninitialized)))
		{
			result = 1;
		}
		else
		{
			result = 0;
		}
		return result != 0;
	}

	/// <summary>
	/// Returns the stored flag unchanged. Nothing here computes it.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool NeedsUninitialization()
	{
		return UninitializationNeeded;
	}

	/// <summary>
	/// With Initialized at 0, DomainUnload returns at its first test and runs no exit callbacks
	/// until the flag is set again.
	/// </summary>
	internal static void ResetInitialized()
	{
		Initialized = 0;
	}

	internal static void ResetUninitialized()
	{
		Uninitialized = 0;
	}

	internal static void ResetModuleFlag()
	{
		fj = false;
	}

	/// <summary>
	/// The progress resets only write NotStarted into their field. They do not undo any work a
	/// stage already did.
	/// </summary>
	internal static void ResetVtablesProgress()
	{
		VtablesProgress = global::CrtImplementationDetails.Progress.State.NotStarted;
	}

	internal static void ResetNativesProgress()
	{
		NativesProgress = global::CrtImplementationDetails.Progress.State.NotStarted;
	}

	internal static void ResetPerProcessProgress()
	{
		PerProcessProgress = global::CrtImplementationDetails.Progress.State.NotStarted;
	}

	internal static void ResetPerAppDomainProgress()
	{
		PerAppDomainProgress = global::CrtImplementationDetails.Progress.State.NotStarted;
	}

	/// <summary>
	/// Stores this message in the handle before lc runs. If a failure then reaches
	/// LanguageSupportInitialize's handler, that handler reads the message back through
	/// GcRootGetTarget and reports it.
	/// </summary>
	internal unsafe static void InitializeDefaultAppDomain(global::CrtImplementationDetails.LanguageSupport* t)
	{
		Module1.GcRootAssign((global::GcRoot*)t, "The C++ module failed to load while attempting to initialize the default appdomain.\n");
		Module1.lc();
	}

	/// <summary>
	/// Updates the stage message first, then hooks DomainUnload to the domain unload event. A
	/// failure during registration is therefore reported with this text.
	/// </summary>
	[global::System.Diagnostics.DebuggerStepThrough]
	internal unsafe static void InitializeUninitializer(global::CrtImplementationDetails.LanguageSupport* t)
	{
		Module1.GcRootAssign((global::GcRoot*)t, "The C++ module failed to load during registration for the unload events.\n");
		Module1.RegisterDomainUnload(new EventHandler(Module1.DomainUnload));
	}

	/// <summary>
	/// Runs the per-app-domain exit callbacks. Cleanup calls this on the load failure path.
	/// </summary>
	internal static void UninitializeAppDomain()
	{
		Module1._app_exit_callback();
	}

	/// <summary>
	/// Runs the process exit callbacks before clearing InitializedPerProcess. InitializedNative is
	/// cleared whether or not the native runtime had started. The cookie is not read, and the
	/// result is always 0.
	/// </summary>
	internal unsafe static int UninitializeDefaultDomain(void* cookie)
	{
		Module1._exit_callback();
		Module1.InitializedPerProcess = false;
		// _cexit and the reset of the start-up state happen only when NativeRuntimeStarted is set. After the reset,
		// NeedsInitialization can see __uninitialized again.
		if (Module1.NativeRuntimeStarted)
		{
			Module1._cexit();
			Module1.__native_startup_state = __enative_startup_state.__uninitialized;
			Module1.NativeRuntimeStarted = false;
		}
		Module1.InitializedNative = false;
		return 0;
	}

	/// <summary>
	/// Handler registered by InitializeUninitializer. The source and arguments are not read.
	/// </summary>
	[PrePrepareMethod]
	[ReliabilityContract(Consistency.WillNotCorruptState, Cer.Success)]
	internal static void DomainUnload(object source, EventArgs arguments)
	{
		// Initialized must be set, meaning initialization completed, and the exchange on Uninitialized lets only the
		// first unload event through. Repeated events do nothing until ResetUninitialized clears
		// Uninitialized.
		if (Module1.Initialized != 0 && Interlocked.Exchange(ref Module1.Uninitialized, 1) == 0)
		{
			// The decision is taken before _app_exit_callback runs, so CleanupLastDomain keys off this domain's
			// own decrement.
			bool lastDomain = Interlocked.Decrement(ref Module1.DomainCount) == 0;
			// The app-domain exit callbacks run for every domain that passes the gate. Only the
			// extra last-domain work depends on the count.
			Module1._app_exit_callback();
			if (lastDomain)
			{
				Module1.CleanupLastDomain();
			}
		}
	}

	/// <summary>
	/// Error path for a failed load. Any Exception thrown while uninitializing is passed to
	/// ThrowModuleCleanupException together with innerException, the original load failure. The
	/// second catch handles thrown objects that do not derive from Exception and passes null in
	/// their place.
	/// </summary>
	[ReliabilityContract(Consistency.WillNotCorruptState, Cer.Success)]
	[global::System.Diagnostics.DebuggerStepThrough]
	internal unsafe static void Cleanup(global::CrtImplementationDetails.LanguageSupport* t, Exception innerException)
	{
		try
		{
			// The caller that brings DomainCount down to zero is the only one that runs CleanupLastDomain. With two
			// domains loaded, the first unload takes the count from 2 to 1 and skips CleanupLastDomain.
			bool lastDomain = Interlocked.Decrement(ref Module1.DomainCount) == 0;
			Module1.UninitializeAppDomain();
			if (lastDomain)
			{
				Module1.CleanupLastDomain();
			}
		}
		catch (Exception ex)
		{
			Module1.ThrowModuleCleanupException(innerException, ex);
		}
		catch
		{
			Module1.ThrowModuleCleanupException(innerException, null);
		}
	}

	/// <summary>
	/// Order matters: the stage message is set first, DomainCount is raised next, and lq runs last.
	/// This way, every failure that occurs after the count goes up can be balanced by Cleanup's
	/// decrement.
	/// </summary>
	[global::System.Diagnostics.DebuggerStepThrough]
	[ReliabilityContract(Consistency.WillNotCorruptState, Cer.Success)]
	internal unsafe static void LanguageSupportInitialize(global::CrtImplementationDetails.LanguageSupport* t)
	{
		bool countTaken = false;
		RuntimeHelpers.PrepareConstrainedRegions();
		try
		{
			Module1.GcRootAssign((global::GcRoot*)t, "The C++ module failed to load.\n");
			// The increment and countTaken sit in a finally block, which a thread abort does not
			// interrupt. They therefore always change together.
			RuntimeHelpers.PrepareConstrainedRegions();
			try
			{
			}
			finally
			{
				Interlocked.Increment(ref Module1.DomainCount);
				countTaken = true;
			}
			Module1.lq(t);
		}
		catch (Exception ex)
		{
			// If GcRootAssign fails before the increment, countTaken stays false and Cleanup is
			// skipped, so DomainCount is never lowered for a domain that was not counted.
			if (countTaken)
			{
				Module1.Cleanup(t, ex);
			}
			// Reports the stage text together with the exception. If Cleanup also failed, ThrowModuleCleanupException has
			// already received both exceptions.
			Module1.ThrowModuleLoadException(Module1.GcRootGetTarget((global::GcRoot*)t), ex);
		}
		catch
		{
			if (countTaken)
			{
				Module1.Cleanup(t, null);
			}
			Module1.ThrowModuleLoadException(Module1.GcRootGetTarget((global::GcRoot*)t), null);
		}
	}

	/// <summary>
	/// Must run before LanguageSupportInitialize, because GcRootAssign and GcRootGetTarget read the
	/// handle from the first four bytes of t.
	/// </summary>
	internal unsafe static global::CrtImplementationDetails.LanguageSupport* LanguageSupportConstruct(global::CrtImplementationDetails.LanguageSupport* t)
	{
		Module1.GcRootConstruct((global::GcRoot*)t);
		return t;
	}

	internal unsafe static void LanguageSupportDestruct(global::CrtImplementationDetails.LanguageSupport* t)
	{
		Module1.GcRootDestruct((global::GcRoot*)t);
	}

	/// <summary>
	/// Allocates a normal GC handle whose target is null and writes its value into the first four
	/// bytes of t as a 32-bit int. Until GcRootAssign runs, GcRootGetTarget returns null.
	/// </summary>
	[global::System.Diagnostics.DebuggerStepThrough]
	internal unsafe static global::GcRoot* GcRootConstruct(global::GcRoot* t)
	{
		IntPtr intPtr = (IntPtr)GCHandle.Alloc(null);
		*(int*)t = (int)((void*)intPtr);
		return t;
	}

	/// <summary>
	/// Frees the handle and zeroes the slot. Converting 0 back into a GCHandle throws
	/// InvalidOperationException, so GcRootAssign and GcRootGetTarget cannot be used after this.
	/// </summary>
	[global::System.Diagnostics.DebuggerStepThrough]
	internal unsafe static void GcRootDestruct(global::GcRoot* t)
	{
		IntPtr handle = new IntPtr(*(int*)t);
		GCHandle gchandle = (GCHandle)handle;
		gchandle.Free();
		*(int*)t = 0;
	}

	/// <summary>
	/// Replaces the handle's target, so the handle always holds the message from the last stage
	/// reached. Returns t unchanged.
	/// </summary>
	[global::System.Diagnostics.DebuggerStepThrough]
	internal unsafe static global::GcRoot* GcRootAssign(global::GcRoot* t, string target)
	{
		IntPtr handle = new IntPtr(*(int*)t);
		GCHandle gchandle = (GCHandle)handle;
		gchandle.Target = target;
		return t;
	}

	/// <summary>
	/// The cast assumes the target is a string or null. GcRootAssign stores only strings.
	/// </summary>
	internal unsafe static string GcRootGetTarget(global::GcRoot* t)
	{
		IntPtr handle = new IntPtr(*(int*)t);
		GCHandle gchandle = (GCHandle)handle;
		return (string)gchandle.Target;
	}

	/// <summary>
	/// Returns t without reading or copying anything from other.
	/// </summary>
	[SpecialName]
	internal unsafe static std._Container_base_aux* ContainerBaseAuxAssign(std._Container_base_aux* t, std._Container_base_aux* other)
	{
		return t;
	}

	/// <summary>
	/// Passes the message object stored at offset 12 of the error object to MessageCStr and returns
	/// its character pointer. RuntimeErrorWhat uses the same offset.
	/// </summary>
	internal unsafe static sbyte* LogicErrorWhat(std.logic_error* t)
	{
		return Module1.MessageCStr((std.aa*)((IntPtr)t + 12));
	}

	internal unsafe static sbyte* RuntimeErrorWhat(std.runtime_error* t)
	{
		return Module1.MessageCStr((std.aa*)((IntPtr)t + 12));
	}

	/// <summary>
	/// Adds pf to the app-domain exit list. A nonzero result from _atexit_m_appdomain means
	/// registration failed and calls abort.
	/// </summary>
	internal unsafe static void _AtModuleExit_m(delegate*<void> pf)
	{
		if (Module1._atexit_m_appdomain(pf) != 0)
		{
			Module1.abort();
		}
	}

	/// <summary>
	/// Writes the next pointer at offset 0 and the facet pointer at offset 4. FacetRegister writes
	/// the same layout inline, and _Fac_tidy_m follows the offset-0 link.
	/// </summary>
	internal unsafe static global::std._Fac_node* FacNodeConstruct(global::std._Fac_node* t, global::std._Fac_node* _Nextarg, global::std.locale.facet* _Facptrarg)
	{
		*(int*)t = (int)_Nextarg;
		*(int*)((IntPtr)t + 4) = (int)_Facptrarg;
		return t;
	}

	/// <summary>
	/// Empties the facet list under the runtime lock, taking the head node each time. Example: with
	/// head A pointing to B, A is unlinked and freed, then B, and the loop stops once the head is
	/// null. lockTaken is set in a finally block, so ExitRuntimeLock runs only if the lock was
	/// actually entered.
	/// </summary>
	internal unsafe static void _Fac_tidy_m()
	{
		global::std._Fac_node* ptr = null;
		int lockKind = 0;
		bool lockTaken = false;
		lockKind = 0;
		RuntimeHelpers.PrepareConstrainedRegions();
		try
		{
			RuntimeHelpers.PrepareConstrainedRegions();
			try
			{
			}
			finally
			{
				Module1.EnterRuntimeLock(lockKind);
				lockTaken = true;
			}
			while (Module1.FacetListHead != null)
			{
				ptr = Module1.FacetListHead;
				// The head is advanced before the node is deleted, because the node's memory is
				// released by FacNodeDelete.
				Module1.FacetListHead = (global::std._Fac_node*)(*(int*)Module1.FacetListHead);
				Module1.FacNodeDelete(ptr, 1u);
			}
		}
		finally
		{
			if (lockTaken)
			{
				Module1.ExitRuntimeLock(lockKind);
			}
		}
	}

	/// <summary>
	/// Bit 0 of _Flags decides whether the node's memory is also freed. With 0, only the destructor
	/// runs. The same pointer value t is returned either way.
	/// </summary>
	internal unsafe static void* FacNodeDelete(global::std._Fac_node* t, uint _Flags)
	{
		Module1.FacNodeDestruct(t);
		if ((_Flags & 1u) != 0u)
		{
			Module1.delete((void*)t);
		}
		return t;
	}

	/// <summary>
	/// Pushes a node for t onto the front of the list, so facets are tidied in reverse order of
	/// registration. _Fac_tidy_m is scheduled at module exit whenever the list is empty at the time
	/// of registration.
	/// </summary>
	internal unsafe static void FacetRegister(global::std.locale.facet* t)
	{
		if (Module1.FacetListHead == null)
		{
			Module1._AtModuleExit_m((delegate*<void>)(&Module1._Fac_tidy_m));
		}
		// Eight bytes hold the two four-byte fields: the old head at offset 0 and the facet at
		// offset 4.
		global::std._Fac_node* ptr = (global::std._Fac_node*)Module1.@new(8u);
		bool constructed = false;
		global::std._Fac_node* value;
		try
		{
			if (ptr != null)
			{
				*(int*)ptr = (int)Module1.FacetListHead;
				*(int*)((IntPtr)ptr + 4) = (int)t;
				value = ptr;
			}
			else
			{
				value = null;
			}
			constructed = true;
		}
		finally
		{
			// constructed stays false only if the try body threw, and in that case the unlinked node is
			// released here.
			if (!constructed)
			{
				Module1.delete((void*)ptr);
			}
		}
		// The head is replaced only after the node's fields are written.
		Module1.FacetListHead = value;
	}

	/// <summary>
	/// Returns t. Nothing from other is used.
	/// </summary>
	[SpecialName]
	internal unsafe static global::std.av* PassThroughAssign(global::std.av* t, global::std.av* other)
	{
		return t;
	}

	/// <summary>
	/// Rebuilds the GCHandle from the stored pointer and returns it boxed as a ValueType.
	/// </summary>
	[global::System.Diagnostics.DebuggerStepThrough]
	internal unsafe static ValueType GetLockHandle()
	{
		// A zero LockHandle means no handle is stored, and null is returned instead of a GCHandle.
		if (Module1.LockHandle != null)
		{
			IntPtr handle = new IntPtr(Module1.LockHandle);
			return (ValueType)GCHandle.FromIntPtr(handle);
		}
		return null;
	}

	/// <summary>
	/// Clears the stored handle before handing value to SetLockObject.
	/// </summary>
	[global::System.Diagnostics.DebuggerStepThrough]
	internal unsafe static void ResetLock(object value)
	{
		Module1.LockHandle = 0;
		Module1.SetLockObject(value);
	}

	/// <summary>
	/// The lock counts as initialized exactly when GetLockObject returns a non-null object.
	/// </summary>
	[global::System.Diagnostics.DebuggerStepThrough]
	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool IsLockInitialized()
	{
		int result;
		if (Module1.GetLockObject() == null)
		{
			result = 0;
		}
		else
		{
			result = 1;
		}
		return result != 0;
	}

	[global::System.Diagnostics.DebuggerStepThrough]
	internal unsafe static void AddLockReference()
	{
		// The first reference creates the lock object and resets the count to 0 before
		// incrementing, so after the first call LockReferenceCount is 1.
		if (!Module1.IsLockInitialized())
		{
			object value = new object();
			Module1.LockHandle = 0;
			Module1.SetLockObject(value);
			Module1.LockReferenceCount = 0;
		}
		Module1.LockReferenceCount = Module1.LockReferenceCount + 1;
	}

	[global::System.Diagnostics.DebuggerStepThrough]
	internal static void RemoveLockReference()
	{
		// The lock object is dropped through ReleaseLockObject only when the last reference goes, meaning LockReferenceCount
		// reaches 0. Unbalanced calls would drive LockReferenceCount below zero and skip the release.
		Module1.LockReferenceCount = Module1.LockReferenceCount - 1;
		if (Module1.LockReferenceCount == 0)
		{
			Module1.ReleaseLockObject();
		}
	}

	/// <summary>
	/// Requires an initialized lock. Monitor.Enter throws ArgumentNullException for a null object,
	/// and Monitor.Exit in ExitLock does the same.
	/// </summary>
	[global::System.Diagnostics.DebuggerStepThrough]
	internal static void EnterLock()
	{
		Monitor.Enter(Module1.GetLockObject());
	}

	[global::System.Diagnostics.DebuggerStepThrough]
	internal static void ExitLock()
	{
		Monitor.Exit(Module1.GetLockObject());
	}

	/// <summary>
	/// Returns whether the monitor was entered, so the caller knows whether to exit it later. If
	/// the lock is not initialized, nothing happens and false is returned.
	/// </summary>
	[global::System.Diagnostics.DebuggerStepThrough]
	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool EnterLockIfInitialized()
	{
		bool result = false;
		if (Module1.IsLockInitialized())
		{
			Monitor.Enter(Module1.GetLockObject());
			result = true;
		}
		return result;
	}

	[global::System.Diagnostics.DebuggerStepThrough]
	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool ExitLockIfInitialized()
	{
		bool result = false;
		if (Module1.IsLockInitialized())
		{
			Monitor.Exit(Module1.GetLockObject());
			result = true;
		}
		return result;
	}

	/// <summary>
	/// Adds one reference and then reports whether a lock object exists. The exit-table setup below
	/// runs only when this is true.
	/// </summary>
	[global::System.Diagnostics.DebuggerStepThrough]
	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool InitializeLock()
	{
		Module1.AddLockReference();
		return Module1.IsLockInitialized();
	}

	[global::System.Diagnostics.DebuggerStepThrough]
	internal static void DestructLock()
	{
		// Same release rule as RemoveLockReference: ReleaseLockObject runs only when the count reaches 0.
		Module1.LockReferenceCount = Module1.LockReferenceCount - 1;
		if (Module1.LockReferenceCount == 0)
		{
			Module1.ReleaseLockObject();
		}
	}

	/// <summary>
	/// Allocates the process exit table and stores its start in encoded form. Begin and end start
	/// out equal, which marks the table as empty. Returns 1 after setup, or 0 if the lock could not
	/// be initialized.
	/// </summary>
	[global::System.Diagnostics.DebuggerStepThrough]
	internal unsafe static int _initatexit_m()
	{
		bool value = true;
		int result = 0;
		if (Module1.InitializeLock() == value)
		{
			// 128 bytes give room for 32 four-byte function pointers, which matches the size
			// stored in __exit_list_size.
			IntPtr intPtr = Marshal.AllocHGlobal(128);
			Module1.__onexitbegin_m = (delegate*<void>*)Module1._encode_pointer(intPtr.ToPointer());
			Module1.__onexitend_m = Module1.__onexitbegin_m;
			Module1.__exit_list_size = 32u;
			result = 1;
		}
		return result;
	}

	/// <summary>
	/// Same setup for the app-domain exit table. Unlike _initatexit_m, it returns 1 whether or not
	/// the table was allocated.
	/// </summary>
	[global::System.Diagnostics.DebuggerStepThrough]
	internal unsafe static int _initatexit_app_domain()
	{
		bool value = true;
		if (Module1.InitializeLock() == value)
		{
			IntPtr intPtr = Marshal.AllocHGlobal(128);
			Module1.__onexitbegin_app_domain = (delegate*<void>*)Module1._encode_pointer(intPtr.ToPointer());
			Module1.__onexitend_app_domain = Module1.__onexitbegin_app_domain;
			Module1.__exit_list_size_app_domain = 32u;
		}
		return 1;
	}

	/// <summary>
	/// Returns the handle of the module that defines ThisModule, which is the module holding this
	/// code.
	/// </summary>
	[global::System.Diagnostics.DebuggerStepThrough]
	internal static ModuleHandle GetThisModuleHandle()
	{
		return typeof(global::CrtImplementationDetails.ThisModule).Module.ModuleHandle;
	}

	/// <summary>
	/// The pointer value is taken as a metadata method token and resolved within this module. The
	/// method's native entry point is returned as a function pointer.
	/// </summary>
	[global::System.Diagnostics.DebuggerStepThrough]
	internal unsafe static delegate*<void*> ResolveFunctionPointer(delegate*<void*> methodToken)
	{
		ModuleHandle moduleHandle = Module1.GetThisModuleHandle();
		RuntimeMethodHandle runtimeMethodHandle = moduleHandle.ResolveMethodHandle((int)methodToken);
		IntPtr functionPointer = runtimeMethodHandle.GetFunctionPointer();
		return (delegate*<void*>)functionPointer.ToPointer();
	}

	/// <summary>
	/// Each char pointer is read up to its terminating zero byte. The client receives the converted
	/// strings and numbers as direct arguments, with the exchange placed before the symbol even
	/// though the native parameters list the symbol first.
	/// </summary>
	internal unsafe static int OnSnapQuote(global::Nest.CNestCallBacks* t, sbyte* pSymbol, sbyte* pExchange, double dAskPrice, double dBidPrice, int lAskSize, int lBidSize, int lAskNumOfOrders, int lBidNumOfOrders, sbyte* pExchTimeStamp)
	{
		global::Nest.sOBQuote sOBQuote = new global::Nest.sOBQuote();
		string strSymbol = new string(pSymbol);
		sOBQuote.Str_Symbol = strSymbol;
		string strExchange = new string(pExchange);
		sOBQuote.Str_Exchange = strExchange;
		string strExchTimeStamp = new string(pExchTimeStamp);
		sOBQuote.Str_ExchTimeStamp = strExchTimeStamp;
		sOBQuote.dAskPrice = dAskPrice;
		sOBQuote.lAskSize = lAskSize;
		sOBQuote.dBidPrice = dBidPrice;
		sOBQuote.lBidSize = lBidSize;
		sOBQuote.lAskNoOfOrders = lAskNumOfOrders;
		sOBQuote.lBidNoOfOrders = lBidNumOfOrders;
		global::Nest.CNest.GetClientObject().SnapQuote(strExchange, strSymbol, dAskPrice, dBidPrice, lAskSize, lBidSize, lAskNumOfOrders, lBidNumOfOrders, strExchTimeStamp);
		return 1;
	}

	/// <summary>
	/// Converts the response text and passes it on.
	/// </summary>
	internal unsafe static int OnChangePasswordResponse(global::Nest.CNestCallBacks* t, sbyte* pText)
	{
		string strText = new string(pText);
		global::Nest.CNest.GetClientObject().ChangePasswordResponse(strText);
		return 1;
	}

	/// <summary>
	/// Forwards the engine and status codes unchanged.
	/// </summary>
	internal unsafe static int OnConnectionStatus(global::Nest.CNestCallBacks* t, short siEngine, short siStatus)
	{
		global::Nest.CNest.GetClientObject().ConnectionStatus(siEngine, siStatus);
		return 1;
	}

	/// <summary>
	/// Casting the enum to short keeps only its low 16 bits. The message is read up to its zero
	/// terminator, and a null pointer gives an empty string.
	/// </summary>
	internal unsafe static int OnErrorNotify(global::Nest.CNestCallBacks* t, void* pClntData, global::NestSpace.ErrorCode eErrorCode, sbyte* acErrorMsg, void* pData)
	{
		global::Nest.sError sError = new global::Nest.sError();
		string strErrorMsg = new string(acErrorMsg);
		sError.Str_ErrorMsg = strErrorMsg;
		short siErrorCode = (short)eErrorCode;
		sError.siErrorCode = siErrorCode;
		global::Nest.CNest.GetClientObject().ErrorNotify(siErrorCode, strErrorMsg);
		return 1;
	}

	/// <summary>
	/// Reads the fill report by byte offset: the double price at 0, the short leg at 8 and the int
	/// size at 12, followed by four-byte string pointers from 16 to 108 and from 124 to 144.
	/// Offsets 112 to 120 are not read. A null string pointer becomes an empty string, not null.
	/// </summary>
	internal unsafe static int OnFillReport(global::Nest.CNestCallBacks* t, global::NestSpace.sFillReport* pFillReport)
	{
		global::Nest.sFillParams sFillParams = new global::Nest.sFillParams();
		double dFillPrice = *(double*)pFillReport;
		sFillParams.dFillPrice = dFillPrice;
		// The size is read at 12 and the leg at 8, so the leg lies before the size in the native
		// layout.
		int lFillSize = *(int*)((IntPtr)pFillReport + 12);
		sFillParams.lFillSize = lFillSize;
		short siFillLeg = *(short*)((IntPtr)pFillReport + 8);
		sFillParams.siFillLeg = siFillLeg;
		string strFillId = new string((sbyte*)(*(int*)((IntPtr)pFillReport + 20)));
		sFillParams.Str_FillId = strFillId;
		string strReportType = new string((sbyte*)(*(int*)((IntPtr)pFillReport + 80)));
		sFillParams.Str_ReportType = strReportType;
		string strAccountId = new string((sbyte*)(*(int*)((IntPtr)pFillReport + 40)));
		sFillParams.Str_AccountId = strAccountId;
		string strCustomerFirm = new string((sbyte*)(*(int*)((IntPtr)pFillReport + 44)));
		sFillParams.Str_CustomerFirm = strCustomerFirm;
		string strExchOrdId = new string((sbyte*)(*(int*)((IntPtr)pFillReport + 72)));
		sFillParams.Str_ExchOrdId = strExchOrdId;
		string strExchSeg = new string((sbyte*)(*(int*)((IntPtr)pFillReport + 32)));
		sFillParams.Str_ExchSeg = strExchSeg;
		string strExchTime = new string((sbyte*)(*(int*)((IntPtr)pFillReport + 28)));
		sFillParams.Str_ExchTime = strExchTime;
		string strFillDate = new string((sbyte*)(*(int*)((IntPtr)pFillReport + 60)));
		sFillParams.Str_FillDate = strFillDate;
		string strFillStatus = new string((sbyte*)(*(int*)((IntPtr)pFillReport + 92)));
		sFillParams.Str_FillStatus = strFillStatus;
		string strFillTime = new string((sbyte*)(*(int*)((IntPtr)pFillReport + 64)));
		sFillParams.Str_FillTime = strFillTime;
		string strFromAccId = new string((sbyte*)(*(int*)((IntPtr)pFillReport + 96)));
		sFillParams.Str_FromAccId = strFromAccId;
		string strGuiOrdId = new string((sbyte*)(*(int*)((IntPtr)pFillReport + 36)));
		sFillParams.Str_GuiOrdId = strGuiOrdId;
		string strGuiOrgOrdId = new string((sbyte*)(*(int*)((IntPtr)pFillReport + 56)));
		sFillParams.Str_GuiOrgOrdId = strGuiOrgOrdId;
		string strNestOrdNum = new string((sbyte*)(*(int*)((IntPtr)pFillReport + 68)));
		sFillParams.Str_NestOrdNum = strNestOrdNum;
		string strProduct = new string((sbyte*)(*(int*)((IntPtr)pFillReport + 48)));
		sFillParams.Str_Product = strProduct;
		string strStatus = new string((sbyte*)(*(int*)((IntPtr)pFillReport + 16)));
		sFillParams.Str_Status = strStatus;
		string strStrategyCode = new string((sbyte*)(*(int*)((IntPtr)pFillReport + 84)));
		sFillParams.Str_StrategyCode = strStrategyCode;
		string strSymbol = new string((sbyte*)(*(int*)((IntPtr)pFillReport + 24)));
		sFillParams.Str_Symbol = strSymbol;
		string strTransType = new string((sbyte*)(*(int*)((IntPtr)pFillReport + 76)));
		sFillParams.Str_TransType = strTransType;
		string strTrdSymbol = new string((sbyte*)(*(int*)((IntPtr)pFillReport + 52)));
		sFillParams.Str_TrdSymbol = strTrdSymbol;
		string strWarehouseLoc = new string((sbyte*)(*(int*)((IntPtr)pFillReport + 88)));
		sFillParams.Str_WarehouseLoc = strWarehouseLoc;
		string strBasketId = new string((sbyte*)(*(int*)((IntPtr)pFillReport + 100)));
		sFillParams.Str_BasketId = strBasketId;
		string strWaveId = new string((sbyte*)(*(int*)((IntPtr)pFillReport + 104)));
		sFillParams.Str_WaveId = strWaveId;
		string strLineId = new string((sbyte*)(*(int*)((IntPtr)pFillReport + 108)));
		sFillParams.Str_LineId = strLineId;
		string strSyomOrderId = new string((sbyte*)(*(int*)((IntPtr)pFillReport + 124)));
		sFillParams.Str_SyomOrderId = strSyomOrderId;
		string strLoginSrc = new string((sbyte*)(*(int*)((IntPtr)pFillReport + 128)));
		sFillParams.Str_LoginSrc = strLoginSrc;
		string strGTDValidity = new string((sbyte*)(*(int*)((IntPtr)pFillReport + 132)));
		sFillParams.Str_GTDValidity = strGTDValidity;
		string strStrategyId = new string((sbyte*)(*(int*)((IntPtr)pFillReport + 136)));
		sFillParams.Str_StrategyId = strStrategyId;
		string strStrategyCategory = new string((sbyte*)(*(int*)((IntPtr)pFillReport + 140)));
		sFillParams.Str_StrategyCategory = strStrategyCategory;
		string strPanNo = new string((sbyte*)(*(int*)((IntPtr)pFillReport + 144)));
		sFillParams.Str_PanNo = strPanNo;
		// The argument order differs from the read order: the NestOrdNum string comes first,
		// followed by size and price.
		global::Nest.CNest.GetClientObject().FillReport(strNestOrdNum, sFillParams.lFillSize, sFillParams.dFillPrice, strFillId, strFillDate, strFillTime, strExchOrdId, strGuiOrdId, strGuiOrgOrdId, sFillParams.siFillLeg, strTransType, strReportType, strExchSeg, strTrdSymbol, strStrategyCode, strWarehouseLoc, strSymbol, strStatus, strProduct, strAccountId, strCustomerFirm, strExchTime, strFillStatus, strFromAccId, strBasketId, strWaveId, strLineId, strSyomOrderId, strLoginSrc, strGTDValidity, strStrategyId, strStrategyCategory, strPanNo);
		return 1;
	}

	/// <summary>
	/// String pointers are read at 0 to 36 and at 72 to 84. The ints are lot size at 40, tick size
	/// at 44, multiplier at 56 and precision at 60. The strike price is the double at 64, and the
	/// expiry is a 64-bit value at 48.
	/// </summary>
	internal unsafe static int OnGetAllSymbols(global::Nest.CNestCallBacks* t, void* pClntData, global::NestSpace.sSymbolData* pSymbolData)
	{
		global::Nest.sSymbolInfo sSymbolInfo = new global::Nest.sSymbolInfo();
		string strExchange = new string((sbyte*)(*(int*)((IntPtr)pSymbolData + 8)));
		sSymbolInfo.Str_Exchange = strExchange;
		string strInstType = new string((sbyte*)(*(int*)((IntPtr)pSymbolData + 12)));
		sSymbolInfo.Str_InstType = strInstType;
		string strOptionType = new string((sbyte*)(*(int*)((IntPtr)pSymbolData + 24)));
		sSymbolInfo.Str_OptionType = strOptionType;
		string strSeries = new string((sbyte*)(*(int*)((IntPtr)pSymbolData + 4)));
		sSymbolInfo.Str_Series = strSeries;
		string strSymbol = new string((sbyte*)(*(int*)pSymbolData));
		sSymbolInfo.Str_Symbol = strSymbol;
		string strSymbolName = new string((sbyte*)(*(int*)((IntPtr)pSymbolData + 16)));
		sSymbolInfo.Str_SymbolName = strSymbolName;
		string strTrdSymbol = new string((sbyte*)(*(int*)((IntPtr)pSymbolData + 20)));
		sSymbolInfo.Str_TrdSymbol = strTrdSymbol;
		string strScripRefKey = new string((sbyte*)(*(int*)((IntPtr)pSymbolData + 28)));
		sSymbolInfo.Str_ScripRefKey = strScripRefKey;
		string strISIN = new string((sbyte*)(*(int*)((IntPtr)pSymbolData + 32)));
		sSymbolInfo.Str_ISIN = strISIN;
		string strAssetCode = new string((sbyte*)(*(int*)((IntPtr)pSymbolData + 36)));
		sSymbolInfo.Str_AssetCode = strAssetCode;
		string strDesc = new string((sbyte*)(*(int*)((IntPtr)pSymbolData + 72)));
		sSymbolInfo.Str_Desc = strDesc;
		string strSubGroup = new string((sbyte*)(*(int*)((IntPtr)pSymbolData + 76)));
		sSymbolInfo.Str_SubGroup = strSubGroup;
		string strAmcCode = new string((sbyte*)(*(int*)((IntPtr)pSymbolData + 80)));
		sSymbolInfo.Str_AmcCode = strAmcCode;
		string strContractId = new string((sbyte*)(*(int*)((IntPtr)pSymbolData + 84)));
		sSymbolInfo.Str_ContractId = strContractId;
		double dStrikePrice = *(double*)((IntPtr)pSymbolData + 64);
		sSymbolInfo.dStrikePrice = dStrikePrice;
		int lLotSize = *(int*)((IntPtr)pSymbolData + 40);
		sSymbolInfo.lLotSize = lLotSize;
		int lTickSize = *(int*)((IntPtr)pSymbolData + 44);
		sSymbolInfo.lTickSize = lTickSize;
		long lExpiryDate = *(long*)((IntPtr)pSymbolData + 48);
		sSymbolInfo.lExpiryDate = lExpiryDate;
		int lMultiplier = *(int*)((IntPtr)pSymbolData + 56);
		sSymbolInfo.lMultiplier = lMultiplier;
		int lPrecision = *(int*)((IntPtr)pSymbolData + 60);
		sSymbolInfo.lPrecision = lPrecision;
		// The expiry is cast to int here, which keeps its low 32 bits. For example, 4294967297
		// arrives as 1.
		global::Nest.CNest.GetClientObject().GetAllSymbols(strExchange, strSymbol, strSeries, strTrdSymbol, strSymbolName, strOptionType, strInstType, sSymbolInfo.dStrikePrice, sSymbolInfo.lLotSize, sSymbolInfo.lTickSize, sSymbolInfo.lMultiplier, sSymbolInfo.lPrecision, (int)sSymbolInfo.lExpiryDate, strScripRefKey, strISIN, strAssetCode, strDesc, strSubGroup, strAmcCode, strContractId);
		return 1;
	}

	/// <summary>
	/// Passes on the exchange string. A null pointer arrives as an empty string.
	/// </summary>
	internal unsafe static int OnGetAllSymbolsEnd(global::Nest.CNestCallBacks* t, void* pClntData, sbyte* pExchange)
	{
		string strExchange = new string(pExchange);
		global::Nest.CNest.GetClientObject().GetAllSymbolsEnd(strExchange);
		return 1;
	}

	internal unsafe static int OnGetAllSymbolsStart(global::Nest.CNestCallBacks* t, void* pClntData, sbyte* pExchange)
	{
		string strExchange = new string(pExchange);
		global::Nest.CNest.GetClientObject().GetAllSymbolsStart(strExchange);
		return 1;
	}

	/// <summary>
	/// Passes on the account id string for the start of a holdings listing.
	/// </summary>
	internal unsafe static int OnViewHoldingsStart(global::Nest.CNestCallBacks* t, void* pClntData, sbyte* pAccountId)
	{
		string strAccountId = new string(pAccountId);
		global::Nest.CNest.GetClientObject().ViewHoldingsStart(strAccountId);
		return 1;
	}

	internal unsafe static int OnViewHoldingsEnd(global::Nest.CNestCallBacks* t, void* pClntData, sbyte* pAccountId)
	{
		string strAccountId = new string(pAccountId);
		global::Nest.CNest.GetClientObject().ViewHoldingsEnd(strAccountId);
		return 1;
	}

	/// <summary>
	/// Exchange1, Token1 and the other required strings are always converted, with null becoming
	/// empty. Exchange2, Exchange3, Token2 and Token3 are set only when their pointer is nonzero,
	/// so the client receives null for a missing one.
	/// </summary>
	internal unsafe static int OnViewHoldings(global::Nest.CNestCallBacks* t, void* pClntData, global::NestSpace.sViewHoldings* pViewHoldings)
	{
		global::Nest.sViewHoldingsInfo sViewHoldingsInfo = new global::Nest.sViewHoldingsInfo();
		string strExchange1 = new string((sbyte*)(*(int*)pViewHoldings));
		sViewHoldingsInfo.Str_Exchange1 = strExchange1;
		uint uiExchange2 = (uint)(*(int*)((IntPtr)pViewHoldings + 4));
		if (uiExchange2 != 0u)
		{
			sViewHoldingsInfo.Str_Exchange2 = new string((sbyte*)uiExchange2);
		}
		uint uiExchange3 = (uint)(*(int*)((IntPtr)pViewHoldings + 8));
		if (uiExchange3 != 0u)
		{
			sViewHoldingsInfo.Str_Exchange3 = new string((sbyte*)uiExchange3);
		}
		string strToken1 = new string((sbyte*)(*(int*)((IntPtr)pViewHoldings + 12)));
		sViewHoldingsInfo.Str_Token1 = strToken1;
		uint uiToken2 = (uint)(*(int*)((IntPtr)pViewHoldings + 16));
		if (uiToken2 != 0u)
		{
			sViewHoldingsInfo.Str_Token2 = new string((sbyte*)uiToken2);
		}
		uint uiToken3 = (uint)(*(int*)((IntPtr)pViewHoldings + 20));
		if (uiToken3 != 0u)
		{
			sViewHoldingsInfo.Str_Token3 = new string((sbyte*)uiToken3);
		}
		string strAccountId = new string((sbyte*)(*(int*)((IntPtr)pViewHoldings + 24)));
		sViewHoldingsInfo.Str_AccountId = strAccountId;
		string strProduct = new string((sbyte*)(*(int*)((IntPtr)pViewHoldings + 28)));
		sViewHoldingsInfo.Str_Product = strProduct;
		string strColType = new string((sbyte*)(*(int*)((IntPtr)pViewHoldings + 32)));
		sViewHoldingsInfo.Str_ColType = strColType;
		// TargetProduct's pointer sits at offset 80, between the doubles at 72 and 88.
		string strTargetProduct = new string((sbyte*)(*(int*)((IntPtr)pViewHoldings + 80)));
		sViewHoldingsInfo.Str_TargetProduct = strTargetProduct;
		double dQty = *(double*)((IntPtr)pViewHoldings + 40);
		sViewHoldingsInfo.dQty = dQty;
		double dUsedQty = *(double*)((IntPtr)pViewHoldings + 48);
		sViewHoldingsInfo.dUsedQty = dUsedQty;
		double dT1Qty = *(double*)((IntPtr)pViewHoldings + 56);
		sViewHoldingsInfo.dT1Qty = dT1Qty;
		double dPrice = *(double*)((IntPtr)pViewHoldings + 64);
		sViewHoldingsInfo.dPrice = dPrice;
		double dHairCut = *(double*)((IntPtr)pViewHoldings + 72);
		sViewHoldingsInfo.dHairCut = dHairCut;
		double dCollateralQty = *(double*)((IntPtr)pViewHoldings + 88);
		sViewHoldingsInfo.dCollateralQty = dCollateralQty;
		double dCollUpdateQty = *(double*)((IntPtr)pViewHoldings + 96);
		sViewHoldingsInfo.dCollUpdateQty = dCollUpdateQty;
		double dHoldUpdateQty = *(double*)((IntPtr)pViewHoldings + 104);
		sViewHoldingsInfo.dHoldUpdateQty = dHoldUpdateQty;
		double dWithheldHoldQty = *(double*)((IntPtr)pViewHoldings + 112);
		sViewHoldingsInfo.dWithheldHoldQty = dWithheldHoldQty;
		double dWithheldColQty = *(double*)((IntPtr)pViewHoldings + 120);
		sViewHoldingsInfo.dWithheldColQty = dWithheldColQty;
		double dMaxCollValue = *(double*)((IntPtr)pViewHoldings + 128);
		sViewHoldingsInfo.dMaxCollValue = dMaxCollValue;
		// The client receives the optional strings from the struct fields, which may be null. The
		// other values come from the locals read above.
		global::Nest.CNest.GetClientObject().ViewHoldings(strExchange1, sViewHoldingsInfo.Str_Exchange2, sViewHoldingsInfo.Str_Exchange3, strToken1, sViewHoldingsInfo.Str_Token2, sViewHoldingsInfo.Str_Token3, strAccountId, strProduct, strColType, strTargetProduct, sViewHoldingsInfo.dQty, sViewHoldingsInfo.dUsedQty, sViewHoldingsInfo.dT1Qty, sViewHoldingsInfo.dPrice, sViewHoldingsInfo.dHairCut, sViewHoldingsInfo.dCollateralQty, sViewHoldingsInfo.dCollUpdateQty, sViewHoldingsInfo.dHoldUpdateQty, sViewHoldingsInfo.dWithheldHoldQty, sViewHoldingsInfo.dWithheldColQty, sViewHoldingsInfo.dMaxCollValue);
		return 1;
	}

	internal unsafe static int OnNexusEodVwapStart(global::Nest.CNestCallBacks* t, void* pClntData, sbyte* pExchange)
	{
		string strExchange = new string(pExchange);
		global::Nest.CNest.GetClientObject().NexusEodVwapStart(strExchange);
		return 1;
	}

	internal unsafe static int OnNexusEodVwapEnd(global::Nest.CNestCallBacks* t, void* pClntData, sbyte* pExchange)
	{
		string strExchange = new string(pExchange);
		global::Nest.CNest.GetClientObject().NexusEodVwapEnd(strExchange);
		return 1;
	}

	/// <summary>
	/// Three string pointers are read at 0, 4 and 8, then six doubles starting at offset 16 in
	/// 8-byte steps. Offset 12 is not read.
	/// </summary>
	internal unsafe static int OnNexusEodVwap(global::Nest.CNestCallBacks* t, void* pClntData, global::NestSpace.sNexusEodVwap* pNexusEodVwap)
	{
		global::Nest.sNexusEodVwapInfo sNexusEodVwapInfo = new global::Nest.sNexusEodVwapInfo();
		string strExchange = new string((sbyte*)(*(int*)pNexusEodVwap));
		sNexusEodVwapInfo.Str_Exchange = strExchange;
		string strTrdSymbol = new string((sbyte*)(*(int*)((IntPtr)pNexusEodVwap + 4)));
		sNexusEodVwapInfo.Str_TrdSymbol = strTrdSymbol;
		string strEndTime = new string((sbyte*)(*(int*)((IntPtr)pNexusEodVwap + 8)));
		sNexusEodVwapInfo.Str_EndTime = strEndTime;
		double dVwapOpenRate = *(double*)((IntPtr)pNexusEodVwap + 16);
		sNexusEodVwapInfo.dVwapOpenRate = dVwapOpenRate;
		double dVwapHighRate = *(double*)((IntPtr)pNexusEodVwap + 24);
		sNexusEodVwapInfo.dVwapHighRate = dVwapHighRate;
		double dVwapLowRate = *(double*)((IntPtr)pNexusEodVwap + 32);
		sNexusEodVwapInfo.dVwapLowRate = dVwapLowRate;
		double dVwapCloseRate = *(double*)((IntPtr)pNexusEodVwap + 40);
		sNexusEodVwapInfo.dVwapCloseRate = dVwapCloseRate;
		double dVwapVolChange = *(double*)((IntPtr)pNexusEodVwap + 48);
		sNexusEodVwapInfo.dVwapVolChange = dVwapVolChange;
		double dVwapOpenInt = *(double*)((IntPtr)pNexusEodVwap + 56);
		sNexusEodVwapInfo.dVwapOpenInt = dVwapOpenInt;
		global::Nest.CNest.GetClientObject().NexusEodVwap(strExchange, strTrdSymbol, strEndTime, sNexusEodVwapInfo.dVwapOpenRate, sNexusEodVwapInfo.dVwapHighRate, sNexusEodVwapInfo.dVwapLowRate, sNexusEodVwapInfo.dVwapCloseRate, sNexusEodVwapInfo.dVwapVolChange, sNexusEodVwapInfo.dVwapOpenInt);
		return 1;
	}

	/// <summary>
	/// Status is read at offset 8 and context at offset 12. The call passes status before context,
	/// which matches that layout.
	/// </summary>
	internal unsafe static int OnGetAllAccounts(global::Nest.CNestCallBacks* t, void* pClntData, global::NestSpace.sClientData* pClientData)
	{
		global::Nest.sAccDetails sAccDetails = new global::Nest.sAccDetails();
		string strAccountId = new string((sbyte*)(*(int*)pClientData));
		sAccDetails.Str_AccountId = strAccountId;
		string strAccountName = new string((sbyte*)(*(int*)((IntPtr)pClientData + 4)));
		sAccDetails.Str_AccountName = strAccountName;
		string strClientContext = new string((sbyte*)(*(int*)((IntPtr)pClientData + 12)));
		sAccDetails.Str_ClientContext = strClientContext;
		string strClientStatus = new string((sbyte*)(*(int*)((IntPtr)pClientData + 8)));
		sAccDetails.Str_ClientStatus = strClientStatus;
		global::Nest.CNest.GetClientObject().GetAllAccounts(strAccountId, strAccountName, strClientStatus, strClientContext);
		return 1;
	}

	/// <summary>
	/// Forwards the end of the account listing with no data.
	/// </summary>
	internal unsafe static int OnGetAccountsEnd(global::Nest.CNestCallBacks* t, void* pClntData)
	{
		global::Nest.CNest.GetClientObject().GetAccountsEnd();
		return 1;
	}

	internal unsafe static int OnGetAccountsStart(global::Nest.CNestCallBacks* t, void* pClntData)
	{
		global::Nest.CNest.GetClientObject().GetAccountsStart();
		return 1;
	}

	/// <summary>
	/// Passes on one exchange name per call.
	/// </summary>
	internal unsafe static int OnGetExchanges(global::Nest.CNestCallBacks* t, void* pClntData, sbyte* pExchange)
	{
		string strExchange = new string(pExchange);
		global::Nest.CNest.GetClientObject().GetExchanges(strExchange);
		return 1;
	}

	internal unsafe static int OnGetExchangesEnd(global::Nest.CNestCallBacks* t, void* pClntData)
	{
		global::Nest.CNest.GetClientObject().GetExchangesEnd();
		return 1;
	}

	internal unsafe static int OnGetExchangesStart(global::Nest.CNestCallBacks* t, void* pClntData)
	{
		global::Nest.CNest.GetClientObject().GetExchangesStart();
		return 1;
	}

	/// <summary>
	/// Reads two string pointers at 0 and 4, then the free-float value as a double at offset 8, and
	/// passes all three to the client.
	/// </summary>
	internal unsafe static int OnGetIndexConstituents(global::Nest.CNestCallBacks* t, global::NestSpace.sIndexConstituents* pIndexConstituents)
	{
		global::Nest.sIndexNameResp sIndexNameResp = new global::Nest.sIndexNameResp();
		string strExchSeg = new string((sbyte*)(*(int*)pIndexConstituents));
		sIndexNameResp.Str_ExchSeg = strExchSeg;
		string strIndexName = new string((sbyte*)(*(int*)((IntPtr)pIndexConstituents + 4)));
		sIndexNameResp.Str_IndexName = strIndexName;
		double dFreeFloatCapt = *(double*)((IntPtr)pIndexConstituents + 8);
		sIndexNameResp.dFreeFloatCapt = dFreeFloatCapt;
		global::Nest.CNest.GetClientObject().GetIndexConstituents(strExchSeg, strIndexName, sIndexNameResp.dFreeFloatCapt);
		return 1;
	}

	/// <summary>
	/// Forwards the end notification. Neither t nor any data is read.
	/// </summary>
	internal unsafe static int OnGetIndexConstituentsEnd(global::Nest.CNestCallBacks* t)
	{
		global::Nest.CNest.GetClientObject().GetIndexConstituentsEnd();
		return 1;
	}

	internal unsafe static int OnGetIndexConstituentsStart(global::Nest.CNestCallBacks* t)
	{
		global::Nest.CNest.GetClientObject().GetIndexConstituentsStart();
		return 1;
	}
}
