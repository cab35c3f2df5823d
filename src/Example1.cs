using UnityEngine;

//对Debug进行扩展, 同时输出到Text面板中. 
//开启HiDebug 之后, 效果更明显. 例子. 

public class Example1 : MonoBehaviour
{
	// Use this for initialization
	void Start()
	{
		//Scenes/Demo_Debug.unity
		Use_Debug();

		//Scenes/Prefabs.unity 打开的时候加载.
		Use_Debuger();
	}

	/// <summary>
	/// Same 300 messages as Use_Debug, but sent through Debuger with HiDebug logs enabled.
	/// </summary>
	void Use_Debuger()
	{
		Debuger.EnableHiDebugLogs(true);

		Debuger.EnableOnText(true);
		Debuger.EnableOnScreen(true);
		for (int i = 0; i < 100; i++)
		{
			Debuger.Log(i);
			Debuger.LogWarning(i);
			Debuger.LogError(i);
		}
	}

	/// <summary>
	/// Enables the text and screen outputs, then logs 100 values at each of three levels through
	/// Unity's own Debug.
	/// </summary>
	void Use_Debug()
	{
		Debuger.EnableOnText(true);
		Debuger.EnableOnScreen(true);
		for (int i = 0; i < 100; i++)
		{
			Debug.Log(i);
			Debug.LogWarning(i);
			Debug.LogError(i);
		}
	}

}
