/*
 * Mutable outcome record: a success flag defaulting to false, and a failure text starting null.
 */
using System;

public class OperationResult
{
    private bool success; 

    private String failInfo; 

    public bool Success { get { return success; } set { success = value; } } 

    public String FailInfo { get { return failInfo; } set { failInfo = value; } }
}
