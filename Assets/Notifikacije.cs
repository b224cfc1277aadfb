using UnityEngine;
using System.Collections.Generic;



public class Notifikacije : MonoBehaviour 
{
	public static Notifikacije notif;
	
	void Awake()
	{
		
		if(notif==null)
		{
			DontDestroyOnLoad(gameObject);
			
			notif=this;
			
		}
		else if(notif!= this)      
		{  
			Destroy (gameObject);    
		} 
		
	}  


	public void Otkazi_sve_notifikacije()
	{
		Komunikacija.Sistem.Android_Simple_Funkcija("Otkazi_sve_notifikacije");
	}

	public void Zakazi_notifikacije()
	{
		Zakazi_Nedeljnu_Notifikaciju();
	}

	void Zakazi_Nedeljnu_Notifikaciju()
	{
		
		List<string> pomocni=new List<string>();
		
		for(int index=0;index<Spisak_Tekstova.niz_tekstova_za_notifikacije.Length;index++)
		{
			pomocni.Add(Spisak_Tekstova.niz_tekstova_za_notifikacije[index]);
		}
		
		string tekst_prve_notifikacije=pomocni[UnityEngine.Random.Range(0,pomocni.Count)];
		pomocni.Remove(tekst_prve_notifikacije);
		
		System.DateTime vreme_prve_poruke=System.DateTime.Now.AddDays(1);
		int vreme_prve_poruke_u_sekundama=86400;
		
		
		string tekst_druge_notifikacije= pomocni[UnityEngine.Random.Range(0,pomocni.Count)];
		pomocni.Remove(tekst_druge_notifikacije);
		
		
		System.DateTime vreme_druge_poruke=System.DateTime.Now.AddDays(3);
		int vreme_druge_poruke_u_sekundama=86400;
			
		string tekst_trece_notifikacije= pomocni[UnityEngine.Random.Range(0,pomocni.Count)];
		pomocni.Remove(tekst_trece_notifikacije);
		
		
		System.DateTime vreme_trece_poruke=System.DateTime.Now.AddDays(3);
		int vreme_trece_poruke_u_sekundama=86400;
		
		
		if(System.DateTime.Now.DayOfWeek==System.DayOfWeek.Monday)
		{
			


			
			vreme_druge_poruke=System.DateTime.Now.AddDays(4);
			
			
			
			vreme_trece_poruke=System.DateTime.Now.AddDays(5);

		}
		else if(System.DateTime.Now.DayOfWeek==System.DayOfWeek.Tuesday)
		{
			


			vreme_druge_poruke=System.DateTime.Now.AddDays(3);
			vreme_druge_poruke_u_sekundama=259200;
			
			
			
			vreme_trece_poruke=System.DateTime.Now.AddDays(4);
			vreme_trece_poruke_u_sekundama=345600;

		}
		else if(System.DateTime.Now.DayOfWeek==System.DayOfWeek.Wednesday)
		{


			vreme_druge_poruke=System.DateTime.Now.AddDays(2);
			vreme_druge_poruke_u_sekundama=172800;
			
			
			
			vreme_trece_poruke=System.DateTime.Now.AddDays(3);
			vreme_trece_poruke_u_sekundama=259200;

		}
		else if(System.DateTime.Now.DayOfWeek==System.DayOfWeek.Thursday)
		{
			


			vreme_druge_poruke=System.DateTime.Now.AddDays(2);
			vreme_druge_poruke_u_sekundama=172800;
			
			
			
			vreme_trece_poruke=System.DateTime.Now.AddDays(8);
			vreme_trece_poruke_u_sekundama=691200;

		}
		else if(System.DateTime.Now.DayOfWeek==System.DayOfWeek.Friday)
		{
			


			vreme_druge_poruke=System.DateTime.Now.AddDays(7);
			vreme_druge_poruke_u_sekundama=604800;
			
			
			
			vreme_trece_poruke=System.DateTime.Now.AddDays(8);
			vreme_trece_poruke_u_sekundama=691200;

		}
		else if(System.DateTime.Now.DayOfWeek==System.DayOfWeek.Saturday)
		{
			
			

			
			vreme_druge_poruke=System.DateTime.Now.AddDays(6);
			vreme_druge_poruke_u_sekundama=518400;
			
			
			
			vreme_trece_poruke=System.DateTime.Now.AddDays(7);
			vreme_trece_poruke_u_sekundama=604800;
		}
		else if(System.DateTime.Now.DayOfWeek==System.DayOfWeek.Sunday)
		{
			

			
			vreme_druge_poruke=System.DateTime.Now.AddDays(5);
			vreme_druge_poruke_u_sekundama=432000;
			
			
			
			vreme_trece_poruke=System.DateTime.Now.AddDays(6);
			vreme_trece_poruke_u_sekundama=518400;
		}
		
		
		vreme_druge_poruke=new System.DateTime(vreme_druge_poruke.Year,vreme_druge_poruke.Month,vreme_druge_poruke.Day,21,0,0);
		vreme_druge_poruke_u_sekundama=(int)(vreme_druge_poruke.Subtract(System.DateTime.Now).TotalSeconds);
		
		
		
		vreme_trece_poruke=new System.DateTime(vreme_trece_poruke.Year,vreme_trece_poruke.Month,vreme_trece_poruke.Day,21,0,0);
		vreme_trece_poruke_u_sekundama=(int)(vreme_trece_poruke.Subtract(System.DateTime.Now).TotalSeconds);
		
		#if UNITY_ANDROID && !UNITY_EDITOR
		
		using(AndroidJavaClass playerClass = new AndroidJavaClass ("com.unity3d.player.UnityPlayer"))
		{ 
			using (AndroidJavaObject jo=playerClass.GetStatic<AndroidJavaObject>("currentActivity"))
			{
				jo.Call("ResetujNotifID");
			}
		}
		
		
		using(AndroidJavaClass playerClass = new AndroidJavaClass ("com.unity3d.player.UnityPlayer"))
		{ 
			using (AndroidJavaObject jo=playerClass.GetStatic<AndroidJavaObject>("currentActivity"))
			{
				jo.Call("Zakazi_notifikaciju",new object[] {tekst_prve_notifikacije, vreme_prve_poruke_u_sekundama});
			}
		}
		
		using(AndroidJavaClass playerClass = new AndroidJavaClass ("com.unity3d.player.UnityPlayer"))
		{ 
			using (AndroidJavaObject jo=playerClass.GetStatic<AndroidJavaObject>("currentActivity"))
			{
				jo.Call("Zakazi_notifikaciju",new object[] {tekst_druge_notifikacije, vreme_druge_poruke_u_sekundama});
			}
		}
		using(AndroidJavaClass playerClass = new AndroidJavaClass ("com.unity3d.player.UnityPlayer"))
		{ 
			using (AndroidJavaObject jo=playerClass.GetStatic<AndroidJavaObject>("currentActivity"))
			{
				jo.Call("Zakazi_notifikaciju",new object[] {tekst_trece_notifikacije, vreme_trece_poruke_u_sekundama});
			}
		}
		#endif
		
	}



}
