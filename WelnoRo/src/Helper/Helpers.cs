// The namespace WelnoRo.Helpers is imported by JournalViewerVM; it holds no types yet.
namespace WelnoRo.Helpers
{
}
