const test = require('node:test');
const assert = require('node:assert');
const { chromium } = require('playwright-core');

test('Save sends a drawing as PNG', async () => {
  const browser = await chromium.launch({ executablePath: '/usr/bin/chromium' });
  const page = await browser.newPage();
  await page.addInitScript(() => { window.calls = []; window.chrome = { webview: { hostObjects: { drawing: { SaveFile: (...call) => calls.push(call) } } } }; });
  await page.goto(`file://${__dirname}/../src/studio/index.html`);
  await page.click('button');
  await page.dragAndDrop('canvas', 'canvas', { targetPosition: { x: 9, y: 9 } });
  await page.click('button');
  const [[, blank], [name, data]] = await page.evaluate(() => calls);
  await browser.close();
  assert.match(name, /^DrawingKing-\d+\.png$/);
  assert.match(data, /^iVBORw0KGgo/);
  assert.notStrictEqual(data, blank);
});
