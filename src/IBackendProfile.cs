/*
 * A backend profile that can be compared through IComparable and exposes its private data as a
 * non-generic Hashtable.
 */
using System;
using System.Collections;

public interface IBackendProfile : IComparable
{
	Hashtable GetPrivateData();
}
