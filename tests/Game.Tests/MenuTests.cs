using UnityEngine;
using Xunit;

public class MenuTests : SceneTest
{
	[Fact]
	public void OpeningAListedMenuFadesItsLayersDimmerIn()
	{
		MenuWindow shop = Add<MenuWindow>("Shop");
		MenuManager menus = Add<MenuManager>("MenuManager", m => m.menus = new[] { shop });
		Dimmer dimmer = Add<Dimmer>("Dimmer", d => {
			d.gameObject.AddComponent<MeshFilter>().sharedMesh = new Mesh();
			d.gameObject.AddComponent<Renderer>();
			d.animationTime = 0.5f;
			d.colorsDimm = new[] { new Color(0, 0, 0, 0.8f) };
			d.colorsTransparent = new[] { new Color(0, 0, 0, 0) };
		});
		Add<DimmManager>("DimmManager", m => {
			m.dimmMenus = new[] { new DimmManager.DimmedMenu { menuName = "Shop", dimmerLayer = DimmLayer.Menu } };
			m.dimmers = new[] { new DimmManager.DimmerSetup { dimmLayer = DimmLayer.Menu, dimmer = dimmer } };
		});

		menus.OpenMenu("Shop");
		EngineHost.RunFor(1f);

		Assert.True(dimmer.renderer.enabled);
		Assert.Equal(0.8f, dimmer.GetComponent<MeshFilter>().mesh.colors[0].a, 3);
	}
}
