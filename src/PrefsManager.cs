/*
 * Static accessors that persist game values and settings in PlayerPrefs under fixed keys. Every
 * getter writes a default first when its key is missing, so reading can create the key. Boolean
 * settings are stored as 1 or 0, and some setters also notify EventManager or report kill
 * achievements through Social.
 */
using UnityEngine;
using System;

public static class PrefsManager {
	
	#region Normal Variables
	
	public static float Difficulty{
		set{
			float diffAux = PlayerPrefs.GetFloat("Difficulty");
			
			// Values above 1 are clamped to 1; zero and negatives pass unchanged, so 1.5 stores 1
			// and -0.2 stores -0.2.
			if(value <= 1){
				diffAux = value;
			}else{
				diffAux = 1;
			}
			
			PlayerPrefs.SetFloat("Difficulty",diffAux);
			
		}
		get{
			
			if(!PlayerPrefs.HasKey("Difficulty")){
				// The first read stores 0.01 as the default difficulty.
				PlayerPrefs.SetFloat("Difficulty",0.01f);
				
			}
			
			return PlayerPrefs.GetFloat("Difficulty");
		}
	}
	
	public static int Kills{
		
		set{
			// Achievements fire only when the new value equals a milestone exactly, so a jump from
			// 999 to 1001 reports nothing.
			if( value == 1000){
				
				// Progress 100.0 marks the achievement complete; the result callback does nothing
				// with success.
				Social.ReportProgress("ACHIEVEMENT_ID_KILLS_1000",100.0,(success)=>{
					
				});
			}
			
			if( value == 5000){
				
				Social.ReportProgress("ACHIEVEMENT_ID_KILLS_5000",100.0,(success)=>{
					
				});
			}
			
			if(value == 10000){
				
				Social.ReportProgress("ACHIEVEMENT_ID_KILLS_10000",100.0,(success)=>{
					
				});
			}
			
			if(value == 25000){
				
				Social.ReportProgress("ACHIEVEMENT_ID_KILLS_25000",100.0,(success)=>{});
				
			}
			
			if(value == 100000){
				
				Social.ReportProgress("ACHIEVEMENT_ID_KILLS_100000",100.0,(success)=>{});
				
			}
			
			
			PlayerPrefs.SetInt("Kills", value);
		}
		
		get{
			
			if(!PlayerPrefs.HasKey("Kills")){
				PlayerPrefs.SetInt("Kills",0);
				
			}
			
			// A negative stored count is reset to 0 before returning, so callers never see a
			// negative value.
			if(PlayerPrefs.GetInt("Kills")<0){
				PlayerPrefs.SetInt("Kills" , 0);
			}
			
			return PlayerPrefs.GetInt("Kills");
		}
		
	}
	
	public static int Coins{
		set{
			// TotalCoins moves by the difference from the stored Coins value, so 30 to 50 adds 20,
			// but 50 to 20 subtracts 30.
			TotalCoins += (value - PlayerPrefs.GetInt("Coins"));
			
			PlayerPrefs.SetInt("Coins", value);
		}
		
		get{
			
			if(!PlayerPrefs.HasKey("Coins")){
				PlayerPrefs.SetInt("Coins",0);
				
			}
			// The Coins getter also seeds TotalCoins so both keys exist together.
			if(!PlayerPrefs.HasKey("TotalCoins")){
				PlayerPrefs.SetInt("TotalCoins",0);
				
			}
			
			return PlayerPrefs.GetInt("Coins");
		}
		
	}
	
	public static int TotalCoins{
		set{
			PlayerPrefs.SetInt("TotalCoins", value);
		}
		
		get{
			
			if(!PlayerPrefs.HasKey("TotalCoins")){
				PlayerPrefs.SetInt("TotalCoins",0);
				
			}
			
			return PlayerPrefs.GetInt("TotalCoins");
		}
		
	}
	
	
	#endregion
	
	#region Settings
	
	public static bool ControlsSelected{
		set{
			if(value){
				PlayerPrefs.SetInt("ControlsSelected", 1);
			}
			if(!value){
				PlayerPrefs.SetInt("ControlsSelected", 0);
			}
		}
		
		get{
			
			if(!PlayerPrefs.HasKey("ControlsSelected")){
				PlayerPrefs.SetInt("ControlsSelected",0);
				
			}
			
			if(PlayerPrefs.GetInt("ControlsSelected") == 0){
				return false;
			}else{
				return true;
			}
		}
		
	}
	
	public static Controls.Type Control{
		
		set{
			// EventManager is notified before PlayerPrefs is updated, so a handler reading Control
			// still sees the old type.
			EventManager.ChangeControls(value);
			PlayerPrefs.SetInt("ControlType", (int)value);
		}
		
		get{
			
			if(!PlayerPrefs.HasKey("ControlType")){
				PlayerPrefs.SetInt("ControlType",0);
				
			}
			
			// A missing key defaults to 0, cast to whichever Controls.Type member has that value.
			return (Controls.Type)PlayerPrefs.GetInt("ControlType");
		}
	}
	
	
	
	public static bool Vibration{
		
		set{
			
			if(!value){
				PlayerPrefs.SetInt("Vibration", 0);
			}else{
				PlayerPrefs.SetInt("Vibration", 1);
				
			}	
		}
		
		get{
			
			if(!PlayerPrefs.HasKey("Vibration")){
				// Vibration, OST and SFX default to on (1), unlike ControlsSelected, which
				// defaults to 0.
				PlayerPrefs.SetInt("Vibration",1);
				
			}
			
			if(PlayerPrefs.GetInt("Vibration") == 0){
				return false;
			}else{
				return true;
			}
		}
		
	}
	
	public static bool OST{
		
		set{
			
			if(!value){
				PlayerPrefs.SetInt("OST", 0);
			}else{
				PlayerPrefs.SetInt("OST", 1);
				
			}	
			
			// Unlike Control, OST and SFX notify EventManager after storing, so a handler reading
			// the property sees the new value.
			EventManager.ChangeOST(value);
		}
		
		get{
			
			if(!PlayerPrefs.HasKey("OST")){
				PlayerPrefs.SetInt("OST",1);
				
			}
			
			if(PlayerPrefs.GetInt("OST") == 0){
				return false;
			}else{
				return true;
			}
		}
		
	}
	
	public static bool SFX{
		
		set{
			
			if(!value){
				PlayerPrefs.SetInt("SFX", 0);
			}else{
				PlayerPrefs.SetInt("SFX", 1);
				
			}	
			
			EventManager.ChangeSFX(value);
		}
		
		get{
			
			if(!PlayerPrefs.HasKey("SFX")){
				PlayerPrefs.SetInt("SFX",1);
				
			}
			
			if(PlayerPrefs.GetInt("SFX") == 0){
				return false;
			}else{
				return true;
			}
		}
		
	}
	
	#endregion
}
