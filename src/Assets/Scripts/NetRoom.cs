/*
 * Provides one lazily created, stateless NetRoom through getInstance. The getter locks syncRoot so
 * that concurrent first calls build only one instance, and the private constructor blocks creation
 * anywhere else.
 */
using UnityEngine;
using System;

public class NetRoom
{
	private NetRoom()
	{
		
	}
	
	//===================================================================================
	// Singleton Method
	//===================================================================================
	private static NetRoom instance = null;
	private static System.Object syncRoot = new System.Object();
	
	public static NetRoom getInstance
	{
		get
		{
	    	lock(syncRoot)
	    	{
	        	if(instance == null)
				{
					instance = new NetRoom();
				}
	        	
		   		return instance;
			}
		}
	}
}
