/*
 * A plain load key for a given url, at version zero.
 */
using LitJson;
using UnityEngine;

public class Key_Code : Key_LoadAbstract{

	public Key_Code(string url){
        this.m_url = url;
        this.version = 0;
	}
}
