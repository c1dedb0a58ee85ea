/*
 * Two plain exception types that only pass a message to Exception.
 */
using System;

public class ValueErrException : Exception
{
	public ValueErrException(String s):base(s){
	}
}

public class NotHaveKeyException : Exception
{
	public NotHaveKeyException(String s):base(s){
	}
}
