/*
 * Shows a popup with the latest news entry, a store promo banner, or both. The constructor builds
 * every control through RecreateControls with the banner parts hidden. Callers then pass content
 * to SetNewsEntryToDisplay or SetBannerToDisplay, and each call resizes the window and lays out
 * the controls again. Setting a banner starts a zip download through the main menu screen. The
 * main menu's OnPromoDownload callback then extracts the first archive entry into a Promo folder
 * and puts it on the image button. Clicks on the image, the store button or news links open a URL
 * or the in-game shop.
 */
using System;
using System.IO;
using System.IO.Compression;
using System.Net;
using Sandbox;
using Sandbox.Engine.Analytics;
using Sandbox.Engine.Networking;
using Sandbox.Game.Localization;
using Sandbox.Game.Screens.Helpers;
using Sandbox.Graphics.GUI;
using Sandbox.Gui;
using VRage;
using VRage.Audio;
using VRage.FileSystem;
using VRage.Game.News;
using VRage.Http;
using VRage.Utils;
using VRageMath;

namespace SpaceEngineers.Game.GUI
{
	public class MyGuiScreenNewsPopup : MyGuiScreenBase
	{
		/// <summary>
		/// The layout constants are in GUI units relative to the screen. The window width stays at
		/// 0.5, and the heights are added up in RePositionControlls.
		/// </summary>
		const float WINDOW_WIDTH = 0.5f;
		const float UPDATES_HEIGHT = 0.2f;
		const float DLC_HEIGHT = 0.2f;
		const float SPACING = 0.004f;
		const float PADDING = 0.03f;

		/// <summary>
		/// This stays null until SetNewsEntryToDisplay is called, and a null value leaves the news
		/// section out of the layout.
		/// </summary>
		MyNewsEntry m_entryToDisplay;
		/// <summary>
		/// This stays null until SetBannerToDisplay is called, and a null value leaves the promo
		/// image, captions and store button out of the layout.
		/// </summary>
		MyGuiControlDLCBanners.MyBanner m_bannerToDisplay;
		/// <summary>
		/// This is the running vertical cursor that RePositionControlls moves down as it places
		/// each control.
		/// </summary>
		Vector2  m_ctrlPosition = Vector2.Zero;
		MyGuiControlButton m_closeBtn;
		MyGuiControlButton m_storeBtn;
		MyGuiControlLabel m_labelTitle;
		MyGuiControlLabel m_labelDate;
		MyGuiControlLabel m_labelWelcome;
		MyGuiControlMultilineText m_textNewsEntry;
		MyGuiControlImageButton m_image;
		/// <summary>
		/// This holds the full path of the extracted promo image once a download has been unpacked.
		/// </summary>
		string m_imagePath = "";
		MyGuiControlLabel m_firstLineText;
		MyGuiControlLabel m_secondLineText;
		MyGuiControlCompositePanel m_backgroundPanel1;
		MyGuiControlCompositePanel m_backgroundPanel2;
		/// <summary>
		/// This is appended to the banner's Image value to form the download address, and the
		/// result is saved under the image name with ZIP_EXTENSION.
		/// </summary>
		readonly string ZIP_API_PARAMETER = "/zip";
		readonly string ZIP_EXTENSION = ".zip";

		public MyGuiScreenNewsPopup()
		: base(new Vector2(0.5f, 0.5f), MyGuiConstants.SCREEN_BACKGROUND_COLOR, new Vector2(0.5f, 0), false, null, MySandboxGame.Config.UIBkOpacity, MySandboxGame.Config.UIOpacity)
		{
			EnabledBackgroundFade = true;
			// The controls must exist before either setter runs, because RePositionControlls reads
			// their sizes.
			RecreateControls(true);
		}

		public void SetNewsEntryToDisplay(MyNewsEntry entry)
		{
			m_entryToDisplay = entry;
			RePositionControlls();
		}

		public void SetBannerToDisplay(MyGuiControlDLCBanners.MyBanner entry)
		{
			m_bannerToDisplay = entry;
			RePositionControlls();
		}

		/// <summary>
		/// The method works in two passes. It first sums the heights of the sections in use to set
		/// the window Size. It then places each control from the top down, with positions relative
		/// to the window centre. It is called again after each setter, so showing both sections
		/// needs both calls.
		/// </summary>
		void RePositionControlls()
		{
			var buttonSize = MyGuiControlButton.GetVisualStyle(VRage.Game.MyGuiControlButtonStyleEnum.Default).NormalTexture.MinSizeGui;
			Vector2 bottomPosition = new Vector2(0.5f, buttonSize.Y + PADDING);

			// The image spans the window width minus padding on both sides, for example 0.5 - 0.06
			// = 0.44. The promo height then follows from a fixed ratio: 0.44 * 0.40722656 * 1.3333
			// ≈ 0.239.
			var imageWidth = base.Size.Value.X - (PADDING * 2);
			float promoSize = (imageWidth * 0.40722656f) * 1.33333337306976f;

			if (m_entryToDisplay != null)
			{
				bottomPosition.Y += UPDATES_HEIGHT;
			}
			if (m_bannerToDisplay != null)
			{
				bottomPosition.Y += promoSize;
				bottomPosition.Y += m_storeBtn.Size.Y;
				bottomPosition.Y += m_firstLineText.Size.Y;
				bottomPosition.Y += m_secondLineText.Size.Y;
				bottomPosition.Y += SPACING * 2;
			}
			// Extra padding is added only when both sections are shown, which separates the banner
			// block from the news block.
			if ((m_entryToDisplay != null) && (m_bannerToDisplay != null))
			{
				bottomPosition.Y += PADDING;
			}
			bottomPosition.Y += PADDING * 1;
			bottomPosition.Y += m_closeBtn.Size.Y;
			Size = bottomPosition;

			// The close button is centred half its own height above the bottom edge of the newly
			// computed size.
			Vector2 buttonPosition = new Vector2(0.0f, base.Size.Value.Y / 2f - buttonSize.Y / 2f);

			m_ctrlPosition.Y = -base.Size.Value.X * base.Size.Value.Y + PADDING;
			// The columns are inset by PADDING from each edge. With a width of 0.5 this gives
			// -0.22 and 0.22. The title is left-aligned on the left column and the date is
			// right-aligned on the right one.
			float posXColumnLeft = -base.Size.Value.X / 2f + PADDING;
			float posXColumnRight = base.Size.Value.X / 2f - PADDING;

			m_labelWelcome.Position = new Vector2(0f, m_ctrlPosition.Y);
			m_labelWelcome.Text = MyTexts.GetString(MyCommonTexts.LatestNews);
			m_ctrlPosition.Y += SPACING + m_labelWelcome.Size.Y / 2;

			if (m_bannerToDisplay != null)
			{
				m_firstLineText.Text = MyTexts.GetString(m_bannerToDisplay.CaptionLine1);
				m_secondLineText.Text = MyTexts.GetString(m_bannerToDisplay.CaptionLine2);
				m_image.Position = new Vector2(posXColumnLeft, m_ctrlPosition.Y);
				m_image.Size = new Vector2(imageWidth, promoSize);

				m_ctrlPosition.Y += SPACING + promoSize;

				m_backgroundPanel1.Visible = true;
				m_backgroundPanel1.Position = m_image.Position - new Vector2(SPACING, SPACING);
				m_backgroundPanel1.Size = new Vector2(m_backgroundPanel1.Size.X, promoSize);

				m_firstLineText.Position = new Vector2(0.0f, m_ctrlPosition.Y);
				m_ctrlPosition.Y += SPACING + m_firstLineText.Size.Y;

				m_secondLineText.Position = new Vector2(0.0f, m_ctrlPosition.Y);
				m_ctrlPosition.Y = m_secondLineText.Position.Y + m_secondLineText.Size.Y;
				m_ctrlPosition.Y += SPACING + m_secondLineText.Size.Y;

				// The frame is resized to enclose the image plus both caption lines and the
				// spacing between them.
				m_backgroundPanel1.Size = m_image.Size + new Vector2(SPACING * 2, (SPACING * 5) + (m_firstLineText.Size.Y) + (m_secondLineText.Size.Y));

				m_storeBtn.Visible = true;
				m_storeBtn.Position = new Vector2(0.0f, m_ctrlPosition.Y);
				m_storeBtn.ButtonClicked += StoreBtn_ButtonClicked;
				m_ctrlPosition.Y += SPACING * 2 + m_storeBtn.Size.Y;
				// The image button keeps its empty style until the download callback replaces it.
				DownloadAndShowPromoImage();
			}

			if (m_entryToDisplay != null)
			{
				m_labelTitle.Text = m_entryToDisplay.Title;
				m_labelTitle.Position = new Vector2(posXColumnLeft, m_ctrlPosition.Y);
				m_labelDate.Position = new Vector2(posXColumnRight, m_ctrlPosition.Y);

				m_backgroundPanel2.Visible = true;
				m_backgroundPanel2.Position = (new Vector2(posXColumnLeft, m_ctrlPosition.Y)) - new Vector2(SPACING, SPACING);

				// The row advances by whichever is taller, the title label or the date label.
				m_ctrlPosition.Y += Math.Max(m_labelTitle.Size.Y, m_labelDate.Size.Y) + SPACING;
				m_ctrlPosition.Y += SPACING;

				m_textNewsEntry.Position = new Vector2(posXColumnLeft, m_ctrlPosition.Y);

				// The date must contain at least three parts separated by '/'. A one-character
				// middle part is zero-padded, so "a/5/b" is displayed as "a/05/b".
				var dateParts = m_entryToDisplay.Date.Split('/');
				if (dateParts[1].Length == 1)
				{
					m_labelDate.Text = dateParts[0] + "/0" + dateParts[1] + "/" + dateParts[2];
				}
				else
				{
					m_labelDate.Text = dateParts[0] + "/" + dateParts[1] + "/" + dateParts[2];
				}

				m_textNewsEntry.OnLinkClicked += OnLinkClicked;
				m_textNewsEntry.CanHaveFocus = true;
				m_textNewsEntry.BorderEnabled = true;
				m_textNewsEntry.Size = new Vector2(posXColumnRight - posXColumnLeft, UPDATES_HEIGHT);
				// Clearing before parsing keeps a repeated call from appending the same text
				// twice.
				m_textNewsEntry.Clear();
				m_backgroundPanel2.Size = new Vector2(m_textNewsEntry.Size.X + SPACING * 2, m_textNewsEntry.Size.Y + PADDING + SPACING * 2);
				// The entry text is parsed as wiki markup into the multiline control. Its links
				// are sent to OnLinkClicked.
				MyWikiMarkupParser.ParseText(m_entryToDisplay.Text, ref m_textNewsEntry);
				m_textNewsEntry.AppendLine();
				m_ctrlPosition = m_textNewsEntry.Position;
				m_ctrlPosition.Y = m_ctrlPosition.Y + (m_textNewsEntry.Size.Y + PADDING);
			}

			m_closeBtn.Position = buttonPosition;
		}

		/// <summary>
		/// The store button opens the banner's package URL and asks the user to confirm first.
		/// </summary>
		void StoreBtn_ButtonClicked(MyGuiControlButton obj)
		{
			if (m_bannerToDisplay != null)
				MyGuiSandbox.OpenUrl(m_bannerToDisplay.PackageURL, UrlOpenMode.SteamOrExternalWithConfirm);
		}

		/// <summary>
		/// The method creates the Promo folder under user data when it is missing. If that fails,
		/// it returns quietly and the image stays blank. The download only starts when a main menu
		/// screen is open, and the result arrives through its OnPromoDownload event.
		/// </summary>
		void DownloadAndShowPromoImage()
		{
			string promoDir = System.IO.Path.Combine(MyFileSystem.UserDataPath, "Promo");
			try
			{
				if (!Directory.Exists(promoDir))
				{
					Directory.CreateDirectory(promoDir);
				}
			}
			catch
			{
				return;
			}

			// An Image value ending in "promo.png" is saved as "promo.zip" in the Promo folder.
			var imageFileName = Path.GetFileNameWithoutExtension(m_bannerToDisplay.Image) + ZIP_EXTENSION;
			var targetDownloadFile = promoDir + System.IO.Path.DirectorySeparatorChar + imageFileName;
			MyGuiScreenMainMenu mainMenu = MyScreenManager.GetFirstScreenOfType<MyGuiScreenMainMenu>();
			if (mainMenu != null)
			{
				mainMenu.OnPromoDownload += MainMenu_OnPromoDownload;
				mainMenu.DownloadPromoZip(m_bannerToDisplay.Image + ZIP_API_PARAMETER, targetDownloadFile);
			}
		}

		void MainMenu_OnPromoDownload(HttpStatusCode x, string targetFile)
		{
			// The target path is rebuilt exactly as in DownloadAndShowPromoImage, so the callback
			// ignores finished downloads for any other file and any status other than OK.
			if (x == HttpStatusCode.OK && targetFile == System.IO.Path.Combine(MyFileSystem.UserDataPath, "Promo") + System.IO.Path.DirectorySeparatorChar + Path.GetFileNameWithoutExtension(m_bannerToDisplay.Image) + ZIP_EXTENSION)
			{
				try
				{					
					using (ZipArchive archive = System.IO.Compression.ZipFile.OpenRead(targetFile))
					{

						if (archive.Entries != null && archive.Entries.Count > 0)
						{
							// The extracted entry must resolve inside the Promo folder. An entry
							// name such as "../x.png" resolves outside it, so that case is logged
							// and no file is written.
							string extractDir = Path.GetFullPath(Path.GetDirectoryName(targetFile));
							string entryPath = Path.GetFullPath(Path.Combine(extractDir, archive.Entries[0].FullName));
							if (!entryPath.StartsWith(extractDir + Path.DirectorySeparatorChar, StringComparison.OrdinalIgnoreCase))
							{
								MyLog.Default.WriteLine("Error: Zip entry points outside of the target folder - " + targetFile);
								return;
							}

							m_imagePath = entryPath;
							// Only the first archive entry is used as the banner image. An
							// existing file from an earlier run is overwritten.
							archive.Entries[0].ExtractToFile(m_imagePath, true);

							// The same texture is used for the normal and both highlight states,
							// so hovering does not change the image.
							var style = new MyGuiControlImageButton.StyleDefinition()
							{
								Highlight = new MyGuiControlImageButton.StateDefinition()
								{
									Texture = new MyGuiCompositeTexture(m_imagePath)
								},
								ActiveHighlight = new MyGuiControlImageButton.StateDefinition()
								{
									Texture = new MyGuiCompositeTexture(m_imagePath)
								},
								Normal = new MyGuiControlImageButton.StateDefinition()
								{
									Texture = new MyGuiCompositeTexture(m_imagePath)
								}
							};

							m_image.ApplyStyle(style);
							m_image.SetToolTip(MyTexts.GetString(m_bannerToDisplay.Tooltip));
							// UserData is set only after a successful extraction. Until then,
							// clicks on the image are ignored by OnImageClicked.
							m_image.UserData = m_bannerToDisplay;
						}
					}
				}
				catch (Exception ex) when (ex is InvalidDataException || ex is IOException)
				{
					MyLog.Default.WriteLine("Error: Zip file is not valid - " + targetFile);
				}
			}
		}

		void OnLinkClicked(MyGuiControlBase sender, string url)
		{
			MyGuiSandbox.OpenUrl(url, UrlOpenMode.SteamOrExternalWithConfirm);
		}

		/// <summary>
		/// All controls are rebuilt here with the banner parts hidden. They are positioned properly
		/// later by RePositionControlls.
		/// </summary>
		public override void RecreateControls(bool constructor)
		{
			base.RecreateControls(constructor);

			//Close button
			var buttonSize = MyGuiControlButton.GetVisualStyle(VRage.Game.MyGuiControlButtonStyleEnum.Default).NormalTexture.MinSizeGui;
			Vector2 buttonPosition = new Vector2(0.0f, base.Size.Value.Y / 2f - buttonSize.Y / 2f);

			// The null textures leave the image button drawing nothing until a promo image is
			// applied.
			var styleForImageButtons = new MyGuiControlImageButton.StyleDefinition()
			{
				Highlight = new MyGuiControlImageButton.StateDefinition()
				{
					Texture = new MyGuiCompositeTexture(null)
				},
				ActiveHighlight = new MyGuiControlImageButton.StateDefinition()
				{
					Texture = new MyGuiCompositeTexture(null)
				},
				Normal = new MyGuiControlImageButton.StateDefinition()
				{
					Texture = new MyGuiCompositeTexture(null)
				}
			};

			//Controls
			m_closeBtn = new MyGuiControlButton()
			{
				Position = buttonPosition,
				OriginAlign = MyGuiDrawAlignEnum.HORISONTAL_CENTER_AND_VERTICAL_CENTER,
				VisualStyle = VRage.Game.MyGuiControlButtonStyleEnum.Close,
				Text = MyTexts.GetString(MyCommonTexts.Close),
				Size = buttonSize
			};

			// The store button uses the same close-button visual style and stays hidden until a
			// banner is laid out.
			m_storeBtn = new MyGuiControlButton()
			{
				Position = buttonPosition,
				OriginAlign = MyGuiDrawAlignEnum.HORISONTAL_CENTER_AND_VERTICAL_TOP,
				VisualStyle = VRage.Game.MyGuiControlButtonStyleEnum.Close,
				Text = MyTexts.GetString(MyCommonTexts.GoToStore),
				Size = buttonSize,
				Visible = false
			};

			m_textNewsEntry = new MyGuiControlMultilineText(textScale: 0.68f, font: "Blue")
				{
					Name = "NewsEntry",
					OriginAlign = MyGuiDrawAlignEnum.HORISONTAL_LEFT_AND_VERTICAL_TOP,
					CanHaveFocus = true,
					BorderEnabled = true
				};

			m_labelTitle = new MyGuiControlLabel(originAlign: MyGuiDrawAlignEnum.HORISONTAL_LEFT_AND_VERTICAL_TOP)
			{
				Name = "Title"
			};

			m_labelDate = new MyGuiControlLabel(originAlign: MyGuiDrawAlignEnum.HORISONTAL_RIGHT_AND_VERTICAL_TOP)
			{
				Name = "Date"
			};

			//Banner
			m_labelWelcome = new MyGuiControlLabel(originAlign: MyGuiDrawAlignEnum.HORISONTAL_CENTER_AND_VERTICAL_CENTER)
			{
				Name = "Welcome",
				TextScale = 2f
			};

			m_image = new MyGuiControlImageButton(
					"Button",
					originAlign: MyGuiDrawAlignEnum.HORISONTAL_LEFT_AND_VERTICAL_TOP,
					highlightType: MyGuiControlHighlightType.WHEN_CURSOR_OVER,
					onButtonClick: OnImageClicked,
					onButtonMouseOver: null
				);

			m_firstLineText = new MyGuiControlLabel(originAlign: MyGuiDrawAlignEnum.HORISONTAL_CENTER_AND_VERTICAL_TOP);

			m_secondLineText = new MyGuiControlLabel(originAlign: MyGuiDrawAlignEnum.HORISONTAL_CENTER_AND_VERTICAL_TOP);

			m_backgroundPanel1 = new MyGuiControlCompositePanel()
			{
				BackgroundTexture = MyGuiConstants.TEXTURE_NEWS_BACKGROUND,
				ColorMask = new Vector4(1f, 1f, 1f, 2f),
				Visible = false,
				OriginAlign = MyGuiDrawAlignEnum.HORISONTAL_LEFT_AND_VERTICAL_TOP,
				BorderHighlightEnabled = true,
				BorderColor = MyGuiConstants.ACTIVE_BACKGROUND_COLOR,
				BorderEnabled = true,
				BorderSize = 1
			};

			m_backgroundPanel2 = new MyGuiControlCompositePanel()
			{
				BackgroundTexture = MyGuiConstants.TEXTURE_NEWS_BACKGROUND,
				ColorMask = new Vector4(1f, 1f, 1f, 2f),
				Visible = false,
				OriginAlign = MyGuiDrawAlignEnum.HORISONTAL_LEFT_AND_VERTICAL_TOP,
				BorderHighlightEnabled = true,
				BorderColor = MyGuiConstants.ACTIVE_BACKGROUND_COLOR,
				BorderEnabled = true,
				BorderSize = 1
			};

			m_image.CanHaveFocus = false;
			m_image.BackgroundTexture = null;
			m_image.ApplyStyle(styleForImageButtons);
			m_image.GamepadHelpTextId = MySpaceTexts.BannerControl_Help_Open;

			//Events
			m_closeBtn.ButtonClicked += CloseButton_ButtonClicked;

			//Add
			Controls.Add(m_backgroundPanel1);
			// The background panels are added before the controls they frame.
			Controls.Add(m_backgroundPanel2);
			Controls.Add(m_closeBtn);
			Controls.Add(m_storeBtn);
			Controls.Add(m_labelDate);
			Controls.Add(m_labelTitle);
			Controls.Add(m_labelWelcome);
			Controls.Add(m_textNewsEntry);
			Controls.Add(m_image);
			Controls.Add(m_firstLineText);
			Controls.Add(m_secondLineText);
		}

		void OnImageClicked(MyGuiControlImageButton imageButton)
		{
			// When a banner has CustomData, the handler sends a GET request to the package URL
			// with the result unused, when that URL is set. It then opens the CustomData item in
			// the game service shop. Without CustomData, it opens the package URL after
			// confirmation.
			var banner = imageButton.UserData as MyGuiControlDLCBanners.MyBanner;
			if (banner != null)
			{
				MySpaceAnalytics.Instance?.ReportBannerClick(banner.CaptionLine1, banner.PackageID);

				if (!string.IsNullOrEmpty(banner.CustomData))
				{
					if (!String.IsNullOrWhiteSpace(banner.PackageURL))
					{
						string result;
						MyVRage.Platform.Http.SendRequest(banner.PackageURL, null, HttpMethod.GET, out result, true);
					}

					MyGameService.OpenInShop(banner.CustomData);
				}
				else
				{
					if (!String.IsNullOrWhiteSpace(banner.PackageURL))
					{
						MyGuiSandbox.OpenUrl(banner.PackageURL, UrlOpenMode.SteamOrExternalWithConfirm);
					}
				}
			}
		}

		void CloseButton_ButtonClicked(MyGuiControlButton obj)
		{
			// The screen closes immediately rather than through the normal closing transition.
			CloseScreenNow();
		}

		public override string GetFriendlyName()
		{
			return "MyGuiScreenNewsPopup";
		}
	}
}
