/*
 * Runs a four-step intro dialog: Next, or a click on one of four bullet images, moves to a step,
 * which swaps the title and subtitle, toggles the buttons and fades the picture to that step's
 * image. Each fade runs on a worker thread that sends every frame to the UI thread through Invoke.
 * m_FadeThread holds the running fade, so a new step or closing the form aborts it first. Closing,
 * whether by finishing or skipping, hides the form and asks the download manager to show the room
 * selection form with the isSwitch flag given at construction.
 */
using System;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;

using DalmeDex.Engine.ServerInterop;
using DalmeDex.UI.Common;
using DalmeDex.UI.Properties;

namespace DalmeDex.UI.Sync {
  public partial class SyncIntroForm : Form {
    /// <summary>
    /// Steps run from 1 to 4; GoToStep logs any other value as invalid and changes no text.
    /// </summary>
    private int m_CurrentStep = 1;
    private Thread m_FadeThread;

    /// <summary>
    /// Filled in the constructor in step order, so index i holds the bullet for step i+1.
    /// </summary>
    private PictureBox[] m_bullets = new PictureBox[4];
    private bool m_IsSwitch;

    public SyncIntroForm(bool isSwitch) {
      InitializeComponent();

      Icon = Resources.ConfCombined;
      m_IsSwitch = isSwitch;

      // The labels have transparent backgrounds, so making the picture box their parent lets its
      // image show behind the text.
      labelTitle.Parent = pictureBox1;
      labelSubtitle.Parent = pictureBox1;

      labelTitle.Text = Resources.Intro1Header;
      labelSubtitle.Text = Resources.Intro1Text;
      buttonNext.Text = Resources.ButtonNextText;
      buttonSkip.Text = Resources.ButtonSkipText;
      btn_start_syncing.Text = Resources.ButtonStartSyncingText;
      Text = Resources.SyncProductName;


      m_bullets[0] = pb_bullet_1;
      m_bullets[1] = pb_bullet_2;
      m_bullets[2] = pb_bullet_3;
      m_bullets[3] = pb_bullet_4;
    }

    void GoToStep(int step, bool changeBullets) {
      m_CurrentStep = step;

      if (changeBullets) {
        // Bullets are changed only when the step has a matching bullet; a step above 4 leaves them
        // as they are.
        if (m_bullets.Length >= m_CurrentStep) {
          foreach (
              PictureBox pb in m_bullets)
            if (m_bullets[m_CurrentStep - 1] == pb) {
              if (pb.Image != Resources.bullet_on)
                pb.Image = Resources.bullet_on;
            }
            else {
              if (pb.Image != Resources.bullet_off)
                pb.Image = Resources.bullet_off;
            }
        }
      }

      switch (m_CurrentStep) {
        case 1:
          labelTitle.Text = Resources.Intro1Header;
          labelSubtitle.Text = Resources.Intro1Text;
          btn_start_syncing.Visible = false;
          buttonNext.Visible = true;
          buttonSkip.Visible = true;
          ChangeImage(Resources.IntroScreenImage1);
          break;
        case 2:
          labelTitle.Text = Resources.Intro2Header;
          labelSubtitle.Text = Resources.Intro2Text;
          btn_start_syncing.Visible = false;
          buttonNext.Visible = true;
          buttonSkip.Visible = true;
          ChangeImage(Resources.IntroScreenImage2);
          break;
        case 3:
          labelTitle.Text = Resources.Intro3Header;
          labelSubtitle.Text = Resources.Intro3Text;
          btn_start_syncing.Visible = false;
          buttonNext.Visible = true;
          buttonSkip.Visible = true;
          ChangeImage(Resources.IntroScreenImage3);
          break;
        case 4:
          labelTitle.Text = Resources.Intro4Header;
          labelSubtitle.Text = Resources.Intro4Text;
          // On the last step only Start Syncing shows; Skip sits at the same spot and is hidden,
          // so the two never overlap.
          btn_start_syncing.Visible = true;
          buttonNext.Visible = false;
          buttonSkip.Visible = false;
          ChangeImage(Resources.IntroScreenImage4);
          break;
        default:
          Logger.Log.Error("Invalid step: " + m_CurrentStep);
          break;
      }
    }

    private void buttonNext_Click(object sender, EventArgs e) {
      GoToStep(m_CurrentStep + 1, true);
    }

    private void ChangeImage(Image imgTarget) {
      // opacity and img are captured by both the invoker and the worker, so each Invoke draws
      // whatever the worker set last.
      float opacity = 0;

      Image imgSource = pictureBox1.Image;
      Image img = null;

      MethodInvoker invoker = () => SetImage(img, opacity);

      if (m_FadeThread != null) {
        m_FadeThread.Abort();
      }

      m_FadeThread = new Thread(() => {
        try {
          img = imgSource;

          opacity = 1;
          // Fades out from 1 in 0.04 steps every 10 ms, about 25 frames or at least a quarter
          // second, then fades the new image in the same way.
          while (opacity > 0 && !IsDisposed) {
            Invoke(invoker);
            Thread.Sleep(10);
            opacity -= 0.04f;
          }

          img = imgTarget;

          opacity = 0;
          while (opacity < 1 && !IsDisposed) {
            Invoke(invoker);
            Thread.Sleep(10);
            opacity += 0.04f;
          }
        }
        catch (Exception ee) {
          Logger.Log.ErrorException("Error trying to fade image", ee);
        }

        // Cleared when the fade ends so a later ChangeImage or FormClosing does not abort a
        // finished thread.
        m_FadeThread = null;
      });

      m_FadeThread.Start();
    }

    private void SetImage(Image img, float opacity) {
      // Checked again because the form can be disposed between the worker's check and this call
      // running on the UI thread.
      if (!IsDisposed)
        pictureBox1.Image = GraphicUtils.ChangeOpacity(img, opacity);
    }

    private void pb_bullet_Click(object sender, EventArgs e) {
      PictureBox pb = sender as PictureBox;

      if (pb == null)
        return;

      // count is the 1-based position of the clicked bullet in m_bullets, which is its step
      // number; the third bullet gives 3.
      int newPos = -1;
      int count = 0;

      foreach (PictureBox bullet in m_bullets) {
        count++;
        if (pb == bullet) {
          if (bullet.Image != Resources.bullet_on)
            bullet.Image = Resources.bullet_on;

          newPos = count;
        }
        else {
          if (bullet.Image != Resources.bullet_off)
            bullet.Image = Resources.bullet_off;
        }
      }

      // The bullets were already set in the loop above, so GoToStep is told not to redo them.
      GoToStep(newPos, false);
    }

    private void btn_start_syncing_Click(object sender, EventArgs e) {
      Close();
    }

    private void buttonSkip_Click(object sender, EventArgs e) {
      Close();
    }

    private void SyncIntroForm_FormClosing(object sender, FormClosingEventArgs e) {
      // Waits for the aborted fade thread to end before the form is hidden.
      if (m_FadeThread != null) {
        m_FadeThread.Abort();
        m_FadeThread.Join();
      }

      Visible = false;

      // Errors from opening the room selection form are logged, not thrown, so the intro still
      // closes.
      try {
        Sessions.Instance.DownloadManager.ShowRoomSelectionForm(
            true, m_IsSwitch);
      }
      catch (Exception ex) {
        Logger.Log.ErrorException("failed to show room selection form", ex);
      }
    }
  }
}
