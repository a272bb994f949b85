using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Applies one material from matList to every sticker renderer. The index must be a valid position
/// in matList.
/// </summary>
public class Stickers : MonoBehaviour {


	public MeshRenderer[] stickersList;
	public Material[] matList;
	
	public void StickersTexturesChange(int index)
	{
		for(int i = 0; i < stickersList.Length; i++)
		{
			stickersList[i].GetComponent<MeshRenderer>().material = matList[index];
		}
	}
}
