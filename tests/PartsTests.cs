/*
 * Tests the font printer, the reward text box, language selection, the vignette shader, the
 * camera's matrix stacks and the integer file reader. Each test calls Game.Start or Game.Play
 * first to get a fresh game. Text tests find printed strings in the static NewFont.ActiveStrings
 * list by ID or text. They find glyph sprites in NewFont.DisplayedTiles through Glyphs. IDs 50 to
 * 63 keep the strings of one test apart from the others.
 */
using System;
using System.IO;
using System.Linq;
using Sce.PlayStation.Core;
using Sce.PlayStation.Core.Graphics;
using Sce.PlayStation.HighLevel.GameEngine2D;
using Sce.PlayStation.HighLevel.GameEngine2D.Base;
using Xunit;
using Math = System.Math;

namespace Thrustr.Tests
{
	// The parts of the first commit that the game uses or offers to a caller.
	public class PartsTests
	{
		/// <summary>
		/// Gathers every displayed glyph that belongs to the string with this ID, in display order.
		/// </summary>
		static CharTile[] Glyphs(int id) { return NewFont.DisplayedTiles.Where(t => t.StringID == id).ToArray(); }

		[Fact]
		public void NewFontPutsAGlyphSpriteForEachDrawableCharacter()
		{
			Game.Start();
			NewFont font = AppMain.Font;
			font.print(100, 200, "Ab 1!\u00c0", 1, 50);
			StringContent text = NewFont.ActiveStrings.Single(s => s.ID == 50);
			Assert.Contains(text.spriteList, AppMain.scene.Children);
			// Six characters give five sprites, because the space draws no glyph and only moves
			// the next one along.
			Assert.Equal(5, text.spriteList.Children.Count);
			CharTile[] glyphs = Glyphs(50);
			// The gaps are the advances: A takes 21, b plus the space take 38, 1 takes 20 and !
			// takes 10.
			Assert.Equal(new float[] { 100, 121, 159, 179, 189 }, glyphs.Select(g => g.Position.X));
			Assert.Equal(new[] { 0, 1, 26, 36, 58 }, glyphs.Select(g => NewFont.CharTiles.IndexOf(g.MyTile)));
			font.Update();
			// Only after Update do the glyph sprites take the positions their tiles were given.
			Assert.Equal(new Vector2(121, 200), glyphs[1].CSprite.Position);

			Assert.Equal(18, font.count1st("Ab"));
			Assert.Equal(16, font.count1st(" b"));
			Assert.Equal(77, font.countWidth("Ab 1!"));
			// A character past the font's table draws nothing and has no width.
			Assert.Equal(0, font.count1st("\u20ac"));
			font.PrintCentre(0, 0, "A\u20ac", 1, 53);
			Assert.Single(Glyphs(53));

			font.PrintCentre(500, 100, "AB", 0.5f, 51);
			// Centring starts half the scaled width left of x: (37 + 6) * 0.5 / 2 = 10.75, so A
			// starts at 489.25.
			Assert.Equal(500 - (37 + 6) * 0.5f / 2, Glyphs(51)[0].Position.X, 3);
			font.PrintScreen(10, 20, "A", 1, 52);
			// Screen coordinates count from the view's top left, with y downward: 10 - 480 = -470
			// and 272 - 20 = 252 from the camera centre.
			Assert.Equal(new Vector2(AppMain.nCamera.Center.X - 470, AppMain.nCamera.Center.Y + 252), Glyphs(52)[0].Position);
		}

		[Fact]
		public void NewFontReprintsFadesFallsEndsAndCleans()
		{
			Game.Start();
			NewFont font = AppMain.Font;
			font.print(0, 0, "AB", 1, 60);
			StringContent first = NewFont.ActiveStrings.Single(s => s.ID == 60);
			font.print(0, 0, "AB", 1, 60);
			// Printing the same ID again without the last flag keeps the existing string object.
			Assert.Same(first, NewFont.ActiveStrings.Single(s => s.ID == 60));
			font.print(0, 0, "AB", 1, 60, true);
			// With the flag set, the string is rebuilt and the old sprite list leaves the scene.
			Assert.NotSame(first, NewFont.ActiveStrings.Single(s => s.ID == 60));
			Assert.DoesNotContain(first.spriteList, AppMain.scene.Children);

			// The extra arguments give string 61 a timer of 3, string 62 a fade of 0.4 and string
			// 63 a fall of 2.
			font.print(0, 100, "A", 1, 61, false, 3);
			font.print(0, 100, "A", 1, 62, false, 100, 0, 0.4f);
			font.print(0, 100, "A", 1, 63, false, 100, 0, 0, 2);
			CharTile falling = Glyphs(63)[0];
			font.Update();
			font.Update();
			// The alpha drops by 0.4 on each update: 1 - 0.4 - 0.4 = 0.2.
			Assert.Equal(0.2f, NewFont.ActiveStrings.Single(s => s.ID == 62).Alpha, 3);
			// The fall speed grows each update, so the glyph drops 2 and then 4.
			Assert.Equal(100 - 2 - 4, falling.CSprite.Position.Y, 3);
			font.Update();
			font.Update();
			// By the fourth update the timer of 3 has run out and the alpha has passed zero, so
			// both strings are gone.
			Assert.DoesNotContain(NewFont.ActiveStrings, s => s.ID == 61 || s.ID == 62);

			SpriteList list = NewFont.ActiveStrings.Single(s => s.ID == 63).spriteList;
			font.Clean(63);
			Assert.DoesNotContain(list, AppMain.scene.Children);
			Assert.Empty(Glyphs(63));
			font.CleanAll();
			Assert.Empty(NewFont.ActiveStrings);
			Assert.Empty(AppMain.scene.Children.OfType<SpriteList>());
		}

		[Fact]
		public void RewardTextBoxPrintsTitleAndDescriptionCentred()
		{
			Game.Start();
			new RewardTextBox(new Vector2(400, 300), "AB", "A").upDate(0.5f);
			StringContent title = NewFont.ActiveStrings.Single(s => s.text == "AB");
			StringContent line = NewFont.ActiveStrings.Single(s => s.text == "A");
			// The title is centred at a scale of 0.6: 400 - 43 * 0.6 / 2 = 387.1.
			Assert.Equal(400 - (37 + 6) * 0.6f / 2, title.PosX, 3);
			// The description goes 40 below the box's y, and it takes the alpha passed to upDate.
			Assert.Equal(260, line.PosY);
			Assert.Equal(0.5f, line.Alpha);

			RewardTextBox.PrintGame(1, new Vector2(0, 0), "B", "AA");
			Assert.Equal(130, NewFont.ActiveStrings.Single(s => s.text == "B").PosY);
			Assert.Equal(300, NewFont.ActiveStrings.Single(s => s.text == "AA").Timer);
		}

		[Fact]
		public void TheDevicesLanguageIsPicked()
		{
			// LANG is saved here and restored in finally, so the next tests start with the
			// original value.
			string lang = Environment.GetEnvironmentVariable("LANG");
			try
			{
				Environment.SetEnvironmentVariable("LANG", "fr_FR.UTF-8");
				Game.Start();
				Assert.Equal(UILanguage.French, UIStringTable.UILanguage);
				Assert.Equal("Jouer", UIStringTable.Get(UIStringID.ID_menu_play));
				Environment.SetEnvironmentVariable("LANG", "ja_JP.UTF-8");
				Game.Start();
				// Japanese gets the English text.
				Assert.Equal("Play", UIStringTable.Get(UIStringID.ID_menu_play));
			}
			finally
			{
				Environment.SetEnvironmentVariable("LANG", lang);
			}
		}

		[Fact]
		public void TheVignetteDrawsWithItsColourWhileThePauseScreenIsUp()
		{
			Game.Play(0);
			Game.Launch();
			AppMain.Render();
			// No shader program is bound after a render until the pause screen is up.
			Assert.Null(AppMain.context.GetShaderProgram());

			Game.Tap(AppMain.PauseButton.position);
			Game.Frames(20);
			AppMain.Render();
			// Uniform 0 holds the vignette colour, which is drawn with blending off.
			AppMain.context.GetShaderProgram().GetUniformValue(0, out Vector4 colour);
			Assert.Equal(AppMain.Vign.sprite.Color.A, colour.A);
			Assert.True(colour.A >= 0.7f);
			Assert.False(AppMain.context.IsEnabled(EnableMode.Blend));
		}

		[Fact]
		public void TheCameraPushesAndPopsItsMatrices()
		{
			Game.Start();
			GraphicsContextAlpha gl = Director.Instance.GL;
			Camera camera = new Camera(gl, Director.Instance.DrawHelpers);
			camera.SetFromCamera2D(AppMain.nCamera);
			// At this distance a half height of 272 fills the vertical field of view.
			float height = 272 / FMath.Tan(0.5f * camera.Frustum.FovY);
			Vector4 eye = camera.GetTransform().RowW;
			Assert.Equal(new[] { 480, 272, height }, new[] { eye.X, eye.Y, eye.Z }, (a, b) => Math.Abs(a - b) < 0.01f);

			camera.Push();
			Assert.Equal(2, gl.ProjectionMatrix.Size);
			Assert.Equal(960.0f / 544, camera.Frustum.Aspect, 4);
			Assert.Equal(camera.Frustum.Matrix, gl.ProjectionMatrix.Get());
			Vector4 view = gl.ViewMatrix.Get().RowW;
			// The view matrix moves the world by minus the eye position.
			Assert.Equal(new[] { -480, -272, -height }, new[] { view.X, view.Y, view.Z }, (a, b) => Math.Abs(a - b) < 0.01f);
			Assert.Equal(2, gl.ModelMatrix.Size);
			camera.Pop();
			Assert.Equal(1, gl.ProjectionMatrix.Size);
			Assert.Equal(1, gl.ViewMatrix.Size);
			// A pop past the base level throws.
			Assert.Throws<InvalidOperationException>(() => camera.Pop());

			camera.SetPosition(new Vector2(960, 0));
			Assert.Equal(0.875f, camera.GetPosition().X, 4);
			Assert.Equal(272 * 1.75f / 960, camera.GetPosition().Y, 4);
		}

		[Fact]
		public void FileHandlerReadsA32BitIntegerFile()
		{
			Directory.CreateDirectory(Game.Documents);
			string file = Path.Combine(Game.Documents, "data.bin");
			File.Delete(file);
			Assert.False(FileHandler.Init(file));
			// This is little-endian: 7,0,0,0 reads as 7 and four 0xff bytes as -1, while the
			// trailing single byte is too short for an integer and is not read.
			File.WriteAllBytes(file, new byte[] { 7, 0, 0, 0, 0xff, 0xff, 0xff, 0xff, 9 });
			Assert.True(FileHandler.Init(file));
			Assert.True(FileHandler.Load(file));
			Assert.Equal(new[] { 7, -1 }, FileHandler.inputData);
		}
	}
}
