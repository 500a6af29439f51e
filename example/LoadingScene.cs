using UnityEngine;

// Level 0, the loading screen: the sun, the rider's five frames, the loading bar and the desert.
public static class LoadingScene {
	public static void Build() {
		GameObject root = Make.Obj("UI Root (2D)", null, 0, 0, -1000);
		GameObject screen = Make.Obj("Loading", root, 0, 0, 0);
		YLUIManager loading = screen.AddComponent<YLUIManager>();
		loading.sun = Make.Obj("sun", screen, 300, 160, 0);
		loading.aGuyOnAHourse = Make.Obj("aGuyOnAHourse", screen, 0, -60, 0);
		for(int i = 1; i <= 5; i++)
		{
			Make.Obj("hourse" + i, loading.aGuyOnAHourse, 0, 0, 0).SetActive(i == 1);
		}
		loading.loadingBullet = Make.Sprite(screen, "loadingBullet", -370, -200, 10);
		loading.bullet = Make.Sprite(screen, "bullet", -360, -200, 30);
		Make.Obj("shamo", root, -395, -97, 0).AddComponent<YLshamoMove>();
	}
}
