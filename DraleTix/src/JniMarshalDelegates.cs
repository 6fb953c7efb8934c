/// <summary>
/// Declares delegate types for native callback signatures. Each one takes a JNI environment pointer
/// and a native pointer named nativeThis first, then zero to eight extra arguments. The types
/// differ only in the number, order and types of those extra parameters and in their return type.
/// Pointer-sized values are carried as nint, so they keep the native word width in both 32-bit and
/// 64-bit processes.
/// </summary>
internal delegate void PointerPairAction(nint jnienv, nint nativeThis);
internal delegate bool PointerPairPredicate(nint jnienv, nint nativeThis);
internal delegate nint HandleIntFunction(nint jnienv, nint nativeThis, int p0);
internal delegate void HandleIntAction(nint jnienv, nint nativeThis, int p0);
/// <summary>
/// Four int arguments come before two pointer arguments, and a caller must pass them in exactly
/// this order to match the native signature.
/// </summary>
internal delegate void ExtendedHandleAction(nint jnienv, nint nativeThis, int p0, int p1, int p2, int p3, nint p4, nint p5);
internal delegate void HandleIntIntPointerAction(nint jnienv, nint nativeThis, int p0, int p1, nint p2);
internal delegate nint HandleIntIntPointerFunction(nint jnienv, nint nativeThis, int p0, int p1, nint p2, nint p3);
internal delegate void HandleLongAction(nint jnienv, nint nativeThis, long p0);
/// <summary>
/// Same layout as ExtendedHandleAction, except that the first extra argument is a 64-bit long
/// instead of an int.
/// </summary>
internal delegate void HandleLongExtendedAction(nint jnienv, nint nativeThis, long p0, int p1, int p2, int p3, nint p4, nint p5);
internal delegate void HandleLongIntPointerAction(nint jnienv, nint nativeThis, long p0, int p1, nint p2);
internal delegate nint PointerPairFunction(nint jnienv, nint nativeThis);
internal delegate nint HandleLongIntPointerFunction(nint jnienv, nint nativeThis, long p0, int p1, nint p2, nint p3);
internal delegate int TriplePointerIntFunction(nint jnienv, nint nativeThis, nint p0);
internal delegate nint TriplePointerFunction(nint jnienv, nint nativeThis, nint p0);
internal delegate void TriplePointerAction(nint jnienv, nint nativeThis, nint p0);
internal delegate bool TriplePointerPredicate(nint jnienv, nint nativeThis, nint p0);
internal delegate void TriplePointerIntFlagAction(nint jnienv, nint nativeThis, nint p0, int p1, bool p2);
internal delegate void QuadPointerAction(nint jnienv, nint nativeThis, nint p0, nint p1);
/// <summary>
/// Arguments bind by position, not by name, so the two trailing flags must stay after the six
/// pointers.
/// </summary>
internal delegate void OctoPointerDualFlagAction(nint jnienv, nint nativeThis, nint p0, nint p1, nint p2, nint p3, nint p4, nint p5, bool p6, bool p7);
internal delegate void SeptaPointerFlagAction(nint jnienv, nint nativeThis, nint p0, nint p1, nint p2, nint p3, nint p4, bool p5);
internal delegate void HexaPointerFlagAction(nint jnienv, nint nativeThis, nint p0, nint p1, nint p2, nint p3, bool p4);
internal delegate void TriplePointerFlagAction(nint jnienv, nint nativeThis, nint p0, bool p1);
internal delegate void PointerPairFlagAction(nint jnienv, nint nativeThis, bool p0);
