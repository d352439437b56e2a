/*
 * Splits the particle objects into two random groups that share no index at start. On every left
 * mouse press it swaps which group shrinks and which grows, so the two sets pulse in turn.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using System.Collections.Generic;

public class BgParticleEffetc : MonoBehaviour {

	public GameObject[] particle_;
	private int[] particle_1;
	private int [] particle_2;

	private List<int> numbers1=new List<int>();
	private List<int> numbers2=new List<int>();
	private bool effectFlag;

	// Use this for initialization
	void Start () {
		int length = particle_.Length;
		print(length);
		// Puts every index from 0 to length-1 into exactly one of numbers1 or numbers2. The lists
		// are then copied into the arrays used by the zoom calls.
		generateRandom(0,length,length);
		particle_1=new int[numbers1.Count];
		particle_2=new int[numbers2.Count];
		
		print(particle_1.Length+" "+particle_2.Length);
		
		for(int i=0;i<numbers1.Count;i++){
			particle_1[i]=numbers1[i];
		}
		
		for(int i=0;i<numbers2.Count;i++){
			particle_2[i]=numbers2[i];
		}
	}
	
	// Update is called once per frame
	void Update () {
		// All three branches call showEffect, so any left press toggles the effect whatever is
		// selected.
		if (Input.GetMouseButtonDown (0)) {
			if(EventSystem.current.currentSelectedGameObject !=null)
			{
					if(EventSystem.current.currentSelectedGameObject.GetComponent<UnityEngine.UI.Text>() !=null ||EventSystem.current.currentSelectedGameObject.GetComponent<UnityEngine.UI.Image>()!=null){
								showEffect();	
					}else{
								showEffect();
					}
			}else{
				showEffect();	
}
		}
		
	}
	
	/// <summary>
	/// Draws random indices until size distinct ones are placed: the first size/2 (integer
	/// division) go to numbers1 and the rest to numbers2. With size 5, numbers1 gets 2 and numbers2
	/// gets 3. The int overload of Random.Range excludes uRange.
	/// </summary>
	void generateRandom(int lRange,int uRange,int size){
		bool flag=true;
		int count=0;
		while(flag){
			int random=UnityEngine.Random.Range(lRange,uRange);
			if(!numbers1.Contains(random) && numbers1.Count<size/2){
				numbers1.Add(random);
				count++;
			}
			else if(!numbers2.Contains(random) && !numbers1.Contains(random)){
				numbers2.Add(random);
				count++;
			}
			
			if(count>size-1)
				flag=false;
		}
	}
	
	void showEffect(){
		
		// The flag flips on each call, so odd presses shrink particle_1 and grow particle_2, and
		// even presses do the reverse.
		effectFlag=!effectFlag;
		
		if(effectFlag){
			
			zoomIn(particle_1);
			
			zoomOut(particle_2);
			
		}
		else{
			
			zoomIn(particle_2);
			
			zoomOut(particle_1);
			
		}
		
		
		
		
		
	}
	
	void zoomIn(int[] indices){
		
		for(int i=0;i<indices.Length;i++){
			
			iTween.ScaleTo(particle_[indices[i]],new Vector3(0.02670587f,0.02670587f,0.02670587f),1.0f);
		}
		
	}
	
	
	void zoomOut(int[] indices){
		
		for(int i=0;i<indices.Length;i++){
			
			iTween.ScaleTo(particle_[indices[i]],new Vector3(0.03670587f,0.03670587f,0.03670587f),1.0f);
		}
		
	}
	

	
	
}
