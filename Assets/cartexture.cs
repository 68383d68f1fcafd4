/*
 * At start, gives this renderer's material one of four textures, chosen at random.
 */
using UnityEngine;

[System.Serializable]
public class cartexture : MonoBehaviour
{
    public Texture mytex1;
    public Texture mytex2;
    public Texture mytex3;
    public Texture mytex4;
    public int rand = 0;
    public int i = 0;
	
	public virtual void Start()
	{
	   rand = 0;
       rand = Random.Range(0,100);
       i=0;
      // Random.Range(0,100) on ints gives 0 to 99, so the buckets are 0 to 24, 25 to 50, 51 to 75
      // and 76 to 99; a roll of 50 picks mytex2.
      if(rand < 25)
      {
       i = 0;
      }
      else if( rand <=50)
      {
       i = 1;
      }
    else if( rand <= 75)
      {
       i = 2;
      }
    else
      {
       i = 3;
      }
    switch(i)
    {
    case 0:
    renderer.material.mainTexture = mytex1;
    break;
    case 1:
    renderer.material.mainTexture = mytex2;
    break;
    case 2:
    renderer.material.mainTexture = mytex3;
    break;
    case 3:
    renderer.material.mainTexture = mytex4;
    break;
    
    }
	}
	
	public virtual void Update()
	{
	}
	
	public virtual void Main()
	{
	}
}
