/*
 * Defines a void delegate type, in the global namespace, that takes five independently typed
 * arguments.
 */
using System;

public delegate void Action<T1, T2, T3, T4, T5>(T1 p1, T2 p2, T3 p3, T4 p4, T5 p5);
